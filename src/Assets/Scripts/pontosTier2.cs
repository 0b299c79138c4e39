/*
 * Holds data for two groups and sets none of it itself: each group has a float skill array plus
 * int dinheiro, fans and level arrays, all hidden from the Inspector.
 */
using UnityEngine;

public class pontosTier2 : MonoBehaviour {
	
	
	// SHOW DE CIDADE PROFISSIONAL  
	[HideInInspector]
	public float[] cityShowsSkill;
	[HideInInspector]
	public int[] cityShowsDinheiro;
	[HideInInspector]
	public int[] cityShowsFans;
	[HideInInspector]
	public int[] cityShowsLevel;
	
	// INDIE RECORDS 
	
	[HideInInspector]
	public float[] indieRecSkill;
	[HideInInspector]
	public int[] indieRecDinheiro;
	[HideInInspector]
	public int[] indieRecFans;
	[HideInInspector]
	public int[] indieRecLevel;
	
	
	
	
}

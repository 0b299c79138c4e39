/*
 * Holds data for two groups, big shows and stadium shows: each has a float skill array plus int
 * dinheiro, fans and level arrays, hidden from the Inspector.
 */
using UnityEngine;

public class pontosTier5 : MonoBehaviour {
	

	
	
	// BIG SHOWS  
	[HideInInspector]
	public float[] bigShowsSkill;
	[HideInInspector]
	public int[] bigShowsDinheiro;
	[HideInInspector]
	public int[] bigShowsFans;
	[HideInInspector]
	public int[] bigShowsLevel;
	
	// STADIUM SHOWS 
	
	[HideInInspector]
	public float[] stadiumShowsSkill;
	[HideInInspector]
	public int[] stadiumShowsDinheiro;
	[HideInInspector]
	public int[] stadiumShowsFans;
	[HideInInspector]
	public int[] stadiumShowsLevel;
	
	
	
}

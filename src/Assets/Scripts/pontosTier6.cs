/*
 * Holds data for two groups, epic solos and clash of stars: each has a float skill array plus int
 * dinheiro, fans and level arrays, hidden from the Inspector.
 */
using UnityEngine;

public class pontosTier6 : MonoBehaviour {
	

	
	
	// EPIC SOLOS  
	[HideInInspector]
	public float[] epicSolosSkill;
	[HideInInspector]
	public int[] epicSolosDinheiro;
	[HideInInspector]
	public int[] epicSolosFans;
	[HideInInspector]
	public int[] epicSolosLevel;
	
	// CLASH OF STARS 
	
	[HideInInspector]
	public float[] clashOfStarsSkill;
	[HideInInspector]
	public int[] clashOfStarsDinheiro;
	[HideInInspector]
	public int[] clashOfStarsFans;
	[HideInInspector]
	public int[] clashOfStarsLevel;
	
	
	
}

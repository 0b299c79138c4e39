/*
 * Holds data for two groups, pro shows and video clip: each has a float skill array and int
 * dinheiro, fans and level arrays, hidden from the Inspector.
 */
using UnityEngine;

public class pontosTier4 : MonoBehaviour {
	

	
	
	// PRO SHOWS  
	[HideInInspector]
	public float[] proShowsSkill;
	[HideInInspector]
	public int[] proShowsDinheiro;
	[HideInInspector]
	public int[] proShowsFans;
	[HideInInspector]
	public int[] proShowsLevel;
	
	// VIDEO CLIP 
	
	[HideInInspector]
	public float[] videoClipSkill;
	[HideInInspector]
	public int[] videoClipDinheiro;
	[HideInInspector]
	public int[] videoClipFans;
	[HideInInspector]
	public int[] videoClipLevel;
	
	
	
}

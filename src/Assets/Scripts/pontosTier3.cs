/*
 * Holds data for two groups, record label and tour: each has a float skill array and int dinheiro,
 * fans and level arrays, hidden from the Inspector.
 */
using UnityEngine;

public class pontosTier3 : MonoBehaviour {

	
	
	// RECORD LABEL  
	[HideInInspector]
	public float[] recordLabelSkill;
	[HideInInspector]
	public int[] recordLabelDinheiro;
	[HideInInspector]
	public int[] recordLabelFans;
	[HideInInspector]
	public int[] recordLabelLevel;
	
	// TOUR 
	
	[HideInInspector]
	public float[] tourSkill;
	[HideInInspector]
	public int[] tourDinheiro;
	[HideInInspector]
	public int[] tourFans;
	[HideInInspector]
	public int[] tourLevel;
	
	
	
}

/*
 * Component holding public arrays for smallGigs and demoCD: one float Skill array and three int
 * arrays for each.
 */
using UnityEngine;

public class pontosTier1 : MonoBehaviour {

	public float[ ] smallGigsSkill;
	public int[ ] smallGigsDinheiro;
	public int[ ] smallGigsFans;	
	public int[ ] smallGigsLevel;
	
	
	public float[ ] demoCDSkill;
	public int[ ] demoCDDinheiro;
	public int[ ] demoCDFans;
	public int[ ] demoCDLevel;
}

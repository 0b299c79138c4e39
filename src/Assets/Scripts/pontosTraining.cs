/*
 * Holds six public training dinheiro values, one for each tier 1 to 6, plus `trainingLevel`; it
 * has no methods.
 */
using UnityEngine;

public class pontosTraining : MonoBehaviour {

	
	public int trainingDinheiroTier1;

	
	public int trainingDinheiroTier2;

	
	public int trainingDinheiroTier3;

	
	
	public int trainingDinheiroTier4;

	
	public int trainingDinheiroTier5;

	
	public int trainingDinheiroTier6;

	
	public int trainingLevel;
	
	
	
}

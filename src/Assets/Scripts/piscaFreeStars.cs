/*
 * Pulses its object, scaling to 525 by 74 and back every 0.75 s, forever.
 */
using UnityEngine;

public class piscaFreeStars : MonoBehaviour 
{

	void Start () 
	{
		iTween.ScaleTo(gameObject,iTween.Hash(
			"scale",new Vector3(525f,74f,1f),
			"time",0.75f,
			"loopType","pingPong"));
	
	}
}

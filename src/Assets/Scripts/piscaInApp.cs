/*
 * Pulses this object's scale to 52, 52, 1 and back, endlessly.
 */
using UnityEngine;

public class piscaInApp : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (52, 52, 1), "time", .75f, "loopType", "pingPong"));
		
	}
}

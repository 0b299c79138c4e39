using UnityEngine;

public class giraGuitarraLoading : MonoBehaviour
{
	
	// Update is called once per frame
	void Update ()
	{ 
		// Turns 8 degrees per second about local Y, independent of frame rate.
		transform.Rotate (Vector3.up * Time.deltaTime * 8);
	}
}

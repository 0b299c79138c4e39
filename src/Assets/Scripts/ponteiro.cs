/*
 * Turns the object about its z axis at -45 degrees per second.
 */
using UnityEngine;

public class ponteiro : MonoBehaviour
{
	float rotationAmount = 45;
	
	void Update ()
	{
		transform.Rotate (0, 0, -rotationAmount * Time.deltaTime);
	}
}

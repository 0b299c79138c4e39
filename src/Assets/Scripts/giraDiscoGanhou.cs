/*
 * Slides the Voce and Venceu labels in from opposite off-screen positions over one second. Every
 * frame after that, it spins Disco about its z axis at 35 degrees per second.
 */
using UnityEngine;

public class giraDiscoGanhou : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		iTween.MoveFrom (GameObject.Find ("Voce"), iTween.Hash ("position", new Vector3 (-700, 320, 0), "time", 1, "islocal", true, "easeType", "easeOutCirc"));
		iTween.MoveFrom (GameObject.Find ("Venceu"), iTween.Hash ("position", new Vector3 (700, -329, 0), "time", 1, "islocal", true, "easeType", "easeOutCirc"));
	}
	
	// Update is called once per frame
	void Update ()
	{ 
		if (GameObject.Find ("Disco")) {
			GameObject.Find ("Disco").transform.Rotate (Vector3.forward * Time.deltaTime * 35);
		}
	}
}

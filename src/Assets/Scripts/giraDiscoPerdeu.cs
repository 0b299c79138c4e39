/*
 * Slides Voce and Perdeu in from opposite sides. If DiscoPerdeu exists, it tweens that object over
 * seven seconds from scale 415, 411, 0 back to its own scale. Every frame it tilts the object
 * about the up and left axes, at 8 and 4 degrees per second.
 */
using UnityEngine;

public class giraDiscoPerdeu : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		iTween.MoveFrom (GameObject.Find ("Voce"), iTween.Hash ("position", new Vector3 (-700, 320, 0), "time", 1, "islocal", true, "easeType", "easeOutCirc"));
		iTween.MoveFrom (GameObject.Find ("Perdeu"), iTween.Hash ("position", new Vector3 (700, -329, 0), "time", 1, "islocal", true, "easeType", "easeOutCirc"));
		if (GameObject.Find ("DiscoPerdeu")) {
			iTween.ScaleFrom (GameObject.Find ("DiscoPerdeu"), iTween.Hash ("scale", new Vector3 (415, 411, 0), "time", 7));
		}
	}
	
	// Update is called once per frame
	void Update ()
	{ 
		if (GameObject.Find ("DiscoPerdeu")) {
			GameObject.Find ("DiscoPerdeu").transform.Rotate (Vector3.up * Time.deltaTime * 8);
			GameObject.Find ("DiscoPerdeu").transform.Rotate (Vector3.left * Time.deltaTime * 4);
		}
	}
}

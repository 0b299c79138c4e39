/*
 * Slides three photo objects into their local positions one after another when the scene starts,
 * each with an overshooting ease.
 */
using UnityEngine;
using System.Collections;

public class capa : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		StartCoroutine("Anima");
	}
	
	
	IEnumerator Anima ()
	{
		// Each move takes 0.3 s, and the next one starts 0.5 s later, so each photo settles before
		// the next one begins.
		iTween.MoveTo (GameObject.Find ("Foto2"), iTween.Hash ("position", new Vector3 (0, -460, 0), "time", 0.3f, "islocal", true, "easetype", "easeOutBack"));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("Foto1"), iTween.Hash ("position", new Vector3 (-260, -440, 0), "time", 0.3f, "islocal", true, "easetype", "easeOutBack"));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("Foto3"), iTween.Hash ("position", new Vector3 (260, -440, 0), "time", 0.3f, "islocal", true, "easetype", "easeOutBack"));
	}
}

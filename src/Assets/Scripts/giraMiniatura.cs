/*
 * Every 13 seconds, it tweens this object's rotation over two seconds to the fixed angles 720,
 * 180, 180, and repeats forever.
 */
using UnityEngine;
using System.Collections;

public class giraMiniatura : MonoBehaviour
{
	private GameObject guitarra;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (Gira ());
		
	}
	
	IEnumerator Gira ()
	{
		while (true) {
			yield return new WaitForSeconds (13f);
			iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (720, 180, 180), "time", 2));
		}
	}
}

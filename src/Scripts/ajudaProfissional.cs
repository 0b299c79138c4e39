/*
 * On press down, triggers AjudaProfissional on the GuitarGameplay of the Guitar object.
 */
using UnityEngine;

public class ajudaProfissional : MonoBehaviour {
	protected GuitarGameplay gamePlay;
	
	void OnPress (bool isDown) {
		if (isDown){
			gamePlay = GameObject.Find("Guitar").GetComponent<GuitarGameplay>();
			gamePlay.AjudaProfissional();
		}
	}
}

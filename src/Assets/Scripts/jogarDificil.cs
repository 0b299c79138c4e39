/*
 * Closes the prompt, then starts play through the Jogar button's handler.
 */
using UnityEngine;

public class jogarDificil : MonoBehaviour 
{
	
	void OnClick() 
	{
		DestroyImmediate (GameObject.Find ("PromptPadrao"));
		GameObject.Find ("Jogar").GetComponent<jogarGP>().OnClick ();
	}
}

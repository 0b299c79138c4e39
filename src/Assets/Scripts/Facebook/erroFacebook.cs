/*
 * Closes the Facebook error prompt: a click shrinks PromptBox over half a second, then FechaPrompt
 * destroys PromptPadrao and unloads unused assets.
 */
using UnityEngine;

public class erroFacebook : MonoBehaviour {

	void OnClick(){
		
		iTween.ScaleTo (GameObject.Find("PromptBox"), iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 0.5, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", this.gameObject));
	}
	
	void FechaPrompt(){
		
		DestroyImmediate (GameObject.Find ("PromptPadrao"));
		Resources.UnloadUnusedAssets ();
	}
}

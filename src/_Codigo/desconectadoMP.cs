/*
 * Dismisses the disconnection prompt: PromptBox shrinks away, then FechaPrompt destroys the
 * prompt, frees unused assets and leaves the room.
 */
using UnityEngine;
using Prime31;

public class desconectadoMP : MonoBehaviour {
	
	void OnClick(){
		iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", .5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
	}
	
	void FechaPrompt(){
		DestroyImmediate(GameObject.Find("PromptDesconectado"));
		Resources.UnloadUnusedAssets();
		GPGMultiplayer.leaveRoom();
		// Only when a Guitar object is present does it move on to the Ganhou scene; otherwise the
		// current scene stays.
		if(GameObject.Find("Guitar")){
			Application.LoadLevel("Ganhou");
		}
	}
}

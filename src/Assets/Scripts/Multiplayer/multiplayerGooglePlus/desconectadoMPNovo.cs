/*
 * Closes the disconnect prompt with a 0.5-second shrink. FechaPrompt then destroys it, leaves the
 * room and, if a Guitar object exists, loads Ganhou.
 */
using UnityEngine;

public class desconectadoMPNovo : MonoBehaviour {

	void OnClick () {
		iTween.ScaleTo(GameObject.Find ("PromptBox"), 
			iTween.Hash (	"scale", new Vector3(0,0,0),
			             	"time", 0.5f,
			             	"easetype", "easeInBack",
			             	"oncomplete", "FechaPrompt",
			           		"oncompletetarget",this.gameObject));
		
	}
	void FechaPrompt(){
		DestroyImmediate(GameObject.Find("PromptDesconectado"));
		Resources.UnloadUnusedAssets();
		Prime31.GPGMultiplayer.leaveRoom();
		if(GameObject.Find("Guitar")){ 
			Application.LoadLevel("Ganhou");
		}
	}
}

/*
 * A click shrinks PromptBox to zero in 0.5 seconds, and iTween then calls FechaPrompt, which
 * destroys PromptPadrao.
 */
using UnityEngine;

public class desconectadoGCNovo : MonoBehaviour {

	void OnClick () {
		iTween.ScaleTo(GameObject.Find ("PromptBox"), 
			iTween.Hash (	"scale", new Vector3(0,0,0),
			             	"time", 0.5f,
			             	"easetype", "easeInBack",
			             	"oncomplete", "FechaPrompt",
			           		"oncompletetarget",this.gameObject));
		
	}
	/// <summary>
	/// Completion callback; it frees assets the destroyed prompt no longer references.
	/// </summary>
	void FechaPrompt(){
		DestroyImmediate(GameObject.Find("PromptPadrao"));
		Resources.UnloadUnusedAssets();
	}
}

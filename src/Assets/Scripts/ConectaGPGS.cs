/*
 * Switches Play Games sign-in from a button. Start picks one of two text keys for LabelGPGS from
 * the current sign-in state, and OnClick swaps the key, then signs out or authenticates.
 */
using UnityEngine;
using Prime31;

public class ConectaGPGS : MonoBehaviour {

	void Start(){
		if (PlayGameServices.isSignedIn()) {
			GameObject.Find("LabelGPGS").GetComponent<carregaTexto>().TextoDinamico("opcoes8");
		} else {
			GameObject.Find("LabelGPGS").GetComponent<carregaTexto>().TextoDinamico("opcoes7");
		}
	}

	void OnClick(){
		if (PlayGameServices.isSignedIn()) {
			// The label changes before the sign-in call returns, so it shows the requested state
			// rather than a confirmed one.
			GameObject.Find("LabelGPGS").GetComponent<carregaTexto>().TextoDinamico("opcoes7");
			PlayGameServices.signOut();
		} else {
			GameObject.Find("LabelGPGS").GetComponent<carregaTexto>().TextoDinamico("opcoes8");
			PlayGameServices.setAchievementToastSettings(GPGToastPlacement.TopCenter, 50);
			PlayGameServices.authenticate();
		}
	}
}

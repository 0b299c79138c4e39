/*
 * Handles the Facebook photo prompt's buttons. Use stores FACEBOOK as the player character and,
 * after PromptBox shrinks, starts loading a scene. Any other button shrinks and then destroys the
 * prompt.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class usarMinhaFotoFacebook : MonoBehaviour {

	void OnClick(){
		
		if(this.name == "Use"){
			
			PlayerPrefs.SetString("personagemJogador","FACEBOOK");
			
			iTween.ScaleTo (GameObject.Find("PromptBox"), iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 0.5, "easetype", "easeInBack", "oncomplete", "CarregaFase", "oncompletetarget", this.gameObject));
		
		}else{
			
			// fechar seleção de personagem
			iTween.ScaleTo (GameObject.Find("PromptBox"), iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 0.5, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", this.gameObject));
		
		}
	}
	
	void CarregaFase(){
		
		Resources.UnloadUnusedAssets ();
		System.GC.Collect();
		
		// A tutorial value of 0, which is also GetInt's default when the key is missing, goes to
		// GuitarUnity; any other value goes to TelaPrincipal.
		if(PlayerPrefs.GetInt("tutorial") == 0){
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "GuitarUnity";
		}else{
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "TelaPrincipal";
		}
		GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
	}
	
	void FechaPrompt(){
		
		DestroyImmediate (GameObject.Find ("PromptPadrao"));
		Resources.UnloadUnusedAssets ();
	}
}

/*
 * Routes back, play and prompt buttons by the clicked object's own name. OnClick stores the name
 * and starts Carrega, which frees unused assets, waits 0.6 s, then switches on that name. Many
 * cases load TelaPrincipal directly. Others set telaLoading.qualFase and then start its
 * carregaLoading coroutine, so the scene must be assigned first. The PlayerPrefs key tutorial
 * decides where the play button leads, and some cases advance it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic ;
using Prime31;

public class volta : MonoBehaviour {
	/// <summary>
	/// This is copied from this GameObject's name on click. Carrega reads it only after the delay.
	/// </summary>
	string nome;
	public somaPontos pontos;
#region nomes
	// ON CLICK
	void OnClick() {
		nome = this.name;
		StartCoroutine(Carrega());
	}
	IEnumerator Carrega() {
		// Unused assets are unloaded and a garbage collection is forced before any scene change.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		yield return new WaitForSeconds(.6f);
		// A name that matches no case ends the coroutine with no action.
		switch(nome) {
		case "JogarAbertura":
			// An unset key reads as 0 and starts a fresh game. Values 1, 2 and 3 resume at their
			// scene, and any other value opens TelaPrincipal.
			if(PlayerPrefs.GetInt("tutorial")==0){
				PlayerPrefs.SetInt("tier", 1);
				PlayerPrefs.SetInt("estamina", 10);
				// Each of these twelve keys is reset to 1 for the new game.
				foreach(string contador in new string[]{"smallGigs","demoCD","cityShows","indieRec","recordLabel","tour","proShows","videoClip","bigShows","stadiumShows","epicSolos","clashOfStars"}) PlayerPrefs.SetInt(contador, 1);
				// Both branches reset the same ObjPontos values. They differ only in the target
				// scene, and character choice is skipped when personagemJogador already exists.
				if(PlayerPrefs.HasKey("personagemJogador")){
					pontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
					pontos.nivel = 1;
					pontos.multiplier = 3f;
					pontos.skill = 400;
					pontos.dinheiro = 0;
					pontos.fans = 0;
					pontos.level = 0;
					GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "GuitarUnity";
				} else {
					pontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
					pontos.nivel = 1;
					pontos.multiplier = 3f;
					pontos.skill = 400;
					pontos.dinheiro = 0;
					pontos.fans = 0;
					pontos.level = 0;
					GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "EscolhePersonagem";
				}
				// The coroutine is started by its string name on telaLoading, so it reads the
				// qualFase set just above.
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			} else if(PlayerPrefs.GetInt("tutorial")==1){
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "GuitarUnity";
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			} else if(PlayerPrefs.GetInt("tutorial")==2){
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "LojaGuitarras";
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			} else if(PlayerPrefs.GetInt("tutorial")==3){
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "MinhaBanda";
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			} else {
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "TelaPrincipal";
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			}
		break;
		case "VoltaLoja":
			Application.LoadLevel("TelaPrincipal");
		break;
		case "VoltaMinhaBanda":
			// Leaving the band screen at step 3 moves tutorial to 4, so JogarAbertura then opens
			// TelaPrincipal instead of MinhaBanda.
			if(PlayerPrefs.GetInt("tutorial")==3){
				PlayerPrefs.SetInt("tutorial", 4);
			}
			Application.LoadLevel("TelaPrincipal");
		break;
		case "VoltaLojaInstrumentos":
			// A minhaBanda of 0 returns straight to TelaPrincipal. Any other value goes back to
			// MinhaBanda through the loading screen. VoltaLojaManagers and VoltaLojaMusicos repeat
			// this test.
			if(GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().minhaBanda==0){
				Application.LoadLevel("TelaPrincipal");
			} else {
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "MinhaBanda";
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			}
		break;
		case "VoltaLojaManagers":
			if(GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().minhaBanda==0){
				Application.LoadLevel("TelaPrincipal");
			} else {
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "MinhaBanda";
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			}
		break;
		case "VoltaLojaMusicos":
			if(GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().minhaBanda==0){
				Application.LoadLevel("TelaPrincipal");
			} else {
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "MinhaBanda";
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			}
		break;
		case "VoltaLojaUpgrades":
			Application.LoadLevel("TelaPrincipal");
		break;
		case "VoltaLojaCash":
			Application.LoadLevel("TelaPrincipal");
		break;
		case "VoltarPrincipal":
			Application.LoadLevel("TelaPrincipal");
		break;
		case "VoltaLojaStats":
			Application.LoadLevel("TelaPrincipal");
		break;
		case "Avancar":
			// When ObjMP exists, the room is left and ObjMP is destroyed at once, and Multiplayer
			// loads after a 0.1 s wait. The break skips the cleanup below.
			if(GameObject.Find("ObjMP")){
				GPGMultiplayer.leaveRoom();
				DestroyImmediate(GameObject.Find("ObjMP"));
				yield return new WaitForSeconds(.1f);
				Application.LoadLevel("Multiplayer");
				break;
			}
			// Only this path destroys the Heyzap banner before returning to TelaPrincipal.
			Heyzap.HZBannerAd.Destroy ();
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
			Application.LoadLevel("TelaPrincipal");
		break;
		case "Desistir":
			if(GameObject.Find("ObjMP")){
				GPGMultiplayer.leaveRoom();
				DestroyImmediate(GameObject.Find("ObjMP"));
				yield return new WaitForSeconds(.1f);
				Application.LoadLevel("Multiplayer");
				break;
			}
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
			Application.LoadLevel("TelaPrincipal");
		break;
		case "VoltaLojaTierTutorial":
			// Closing the tier prompt turns the Jogar button back on at full white, sets tutorial
			// to 10 and shows SetaJogar.
			if(GameObject.Find("PromptTutorialTiers")){
				Destroy(GameObject.Find("PromptTutorialTiers"));
			}
			GameObject.Find("Jogar").GetComponent<UIButton>().isEnabled = true;
			GameObject.Find("BackgroundJogar").GetComponent<UISlicedSprite>().color = new Color(1f,1f,1f,1f);
			GameObject.Find("LabelJogar").GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
			
			PlayerPrefs.SetInt("tutorial", 10);
			GameObject.Find("SetaJogar").GetComponent<UISprite>().enabled = true;
			// pingPong moves the arrow back and forth between its local position and (300, 225,
			// -100), each leg taking 0.5 s.
			iTween.MoveTo(  GameObject.Find("SetaJogar"), iTween.Hash("position",new Vector3(300f,225f,-100f),"time",.5f, "islocal", true, "loopType", "pingPong"));
			break;
			case "OkSugestao":
				DestroyImmediate(GameObject.Find("SugestaoUpgrades"));
			break;
			case "OkRecarga":
				DestroyImmediate(GameObject.Find("PromptPadrao"));
			break;
			case "VoltaOpcoes":
				Application.LoadLevel("TelaPrincipal");
			break;
			case "CancelDificil":
				// Cancelling lowers faseDificil by one, so 3 becomes 2, then closes PromptPadrao.
				PlayerPrefs.SetInt("faseDificil", (PlayerPrefs.GetInt("faseDificil")-1));
				DestroyImmediate(GameObject.Find("PromptPadrao"));
			break;
			case "CancelNome":
				DestroyImmediate(GameObject.Find("PromptPadrao"));
			break;
		}
	}
#endregion
}

/*
 * Handles clicks on the tutorial button. It reads the step counter `controleTutorial` from the
 * `somaPontos` component on ObjPontos and runs the action for that step. Most steps remove the
 * PromptTutorial object and then hand off to a scene component's `TutorialViaBotao`, enable a
 * collider or start the song. Steps 4, 5, 6 and 9 instead start a scene load through the
 * `telaLoading` coroutine. Start has to run before the first click, because it fills `objPontos`.
 */
using UnityEngine;

public class botaoTutorial : MonoBehaviour {

	public somaPontos objPontos;

	// Use this for initialization
	void Start () {
	
		// This replaces any value assigned in the Inspector; the lookup fails in a scene without
		// an object named ObjPontos.
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
	
	}
	
	void OnClick () {
	
		// Steps without a case do nothing on click: 11, 17, 19 to 31, negatives, and anything
		// above 32 other than 1000.
		switch( objPontos.controleTutorial ) {
		case 1000:
			// Destroy runs only when an object named PromptTutorial exists in the scene, and the
			// same check appears in most cases below.
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			
			GameObject.Find("Guitar").GetComponent<MainMenu>().IniciaTutorial();
			break;
		case 0:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			
			GameObject.Find("StringButton1").collider.enabled = true;
			break;
		case 1:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			
			GameObject.Find("Guitar").GetComponent<GuitarGameplay>().TutorialViaBotao(2);
			GameObject.Find("Guitar").GetComponent<AudioSource>().volume = 1f;
			GameObject.Find("Guitar").GetComponent<SongPlayer>().Play();
			break;
		case 2:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			break;
		case 3:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			break;
		case 4:
			// The "tutorial" key is written before the load begins, and `qualFase` is set before
			// `carregaLoading` is started by name on the same component.
			PlayerPrefs.SetInt("tutorial", 1);
			
			GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "GuitarUnity";
			GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			break;
		case 5:			
			GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "GuitarUnity";
			GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			
			break;
		case 6:
			// Step 6 resets the guitar count to 0, deletes every saved key of guitar slot 1 and
			// the in-use guitar, sets "tutorial" to 2, then loads LojaGuitarras.
			PlayerPrefs.SetInt("quantidadeGuitarras", 0);
		
			PlayerPrefs.DeleteKey("tempoGuitarra1");
			PlayerPrefs.DeleteKey("nomeJogoGuitarra1");
			PlayerPrefs.DeleteKey("nomeGuitarra1");
			PlayerPrefs.DeleteKey("pontosGuitarra1");
			PlayerPrefs.DeleteKey("corGuitarra1");
			
			PlayerPrefs.DeleteKey("guitarraEmUso");
				
			PlayerPrefs.SetInt("tutorial", 2);
			
			GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "LojaGuitarras";
			GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			break;
		case 7:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
		
			// Steps 7 and 8 do the same thing: they remove the prompt and pass 82 to
			// `carregaGuitarra`.
			GameObject.Find("Main Camera").GetComponent<carregaGuitarra>().TutorialViaBotao(82);
			break;
		case 8:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			
			GameObject.Find("Main Camera").GetComponent<carregaGuitarra>().TutorialViaBotao(82);
			break;
		case 9:
			PlayerPrefs.SetInt("tutorial", 3);
			
			GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "MinhaBanda";
			GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			break;
		case 10:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			
			GameObject.Find("Main Camera").GetComponent<carregaMinhaBanda>().TutorialViaBotao(12);
			break;
		case 12:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			// The "tutorial" values written here and below (5, 7, 9, 12, 14, 18) do not match the
			// step number; for example, step 13 stores 7.
			GameObject.Find("Main Camera").GetComponent<miniaturaMedia>().TutorialViaBotao(13);
			
			PlayerPrefs.SetInt("tutorial", 5);
			break;
		case 13:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			GameObject.Find("Main Camera").GetComponent<carregaTier>().TutorialViaBotao(14);
			
			PlayerPrefs.SetInt("tutorial", 7);
			break;
		case 14:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			
			PlayerPrefs.SetInt("tutorial", 9);
			
			GameObject.Find("Main Camera").GetComponent<miniaturaMedia>().TutorialViaBotao(142);
			break;
		case 15:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			
			GameObject.Find("Main Camera").GetComponent<miniaturaMedia>().TutorialViaBotao(16);
			
			PlayerPrefs.SetInt("tutorial", 12);
			break;
			
		case 16:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			
			PlayerPrefs.SetInt("tutorial", 14);
			
			GameObject.Find("Main Camera").GetComponent<carregaTier>().TutorialViaBotao(162);
			break;
		case 18:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			
			PlayerPrefs.SetInt("tutorial", 18);
			break;
			
			
			
		case 32:
			if( GameObject.Find("PromptTutorial") )
				Destroy(GameObject.Find("PromptTutorial"));
			
			// Step 32 only removes the prompt and restarts playback of the Guitar object's
			// `SongPlayer`.
			GameObject.Find("Guitar").GetComponent<SongPlayer>().Play();
			break;
			
		}
	}
}

/*
 * Holds the opponent's profile for multiplayer and receives string messages about it: full profile
 * data, live points, end-of-match info and a restart. The object survives scene loads, so the OP
 * fields stay readable after the match scene is loaded. recebeDados fills the fields and then
 * hands control to verificaMP.completaMP on the Main Camera. AbrePrompt builds the disconnection
 * prompt under the camera of the current scene.
 */
using UnityEngine;
using Prime31;

public class variaveisMP : MonoBehaviour {

	public string personagemOP;
	public string nomeGCOP;
	public string nomeBandaOP;
	public string fansOP;
	public string pontosOP;
	public string guitarraOP;
	public string corOP;
	public string adesivoOP;
	public string vocalOP;
	public string baixistaOP;
	public string bateristaOP;
	public string facebookOP;
	public string facebookBaixistaOP;
	public string facebookBateristaOP;
	public string versaoOP;
	public int servidor;
	public int pontosOpGameplay;
	
	public verificaMP dispara;
	
	// Use this for initialization
	void Start () {
		// Kept across Application.LoadLevel so the received opponent data is not lost.
		DontDestroyOnLoad(this);
	}
	
	public void recebeDados(string dados){
		
		// Fields are separated by *|/ and read by index 0 to 15, each trimmed; a message with
		// fewer than 16 pieces throws before completaMP runs.
		string[] dadosOP = dados.Split( new string[] { "*|/" }, System.StringSplitOptions.None );
		//Ta chegando *|/NomeGC*|/NomeBanda*|/vocal*|/baixista*|/baterista*|/guitarra*|/cor*|/adesivo*|/pontos*|/fans*|/facebook*|/facebookBaixista*|/facebookBaterista*|/Rank*|/versao
		
		personagemOP = dadosOP[0].ToString().Trim();
		nomeGCOP = dadosOP[1].ToString().Trim();
		nomeBandaOP = dadosOP[2].ToString().Trim();
		vocalOP = dadosOP[3].ToString().Trim();
		baixistaOP = dadosOP[4].ToString().Trim();
		bateristaOP = dadosOP[5].ToString().Trim();
		guitarraOP = dadosOP[6].ToString().Trim();
		corOP = dadosOP[7].ToString().Trim();
		adesivoOP = dadosOP[8].ToString().Trim();
		pontosOP = dadosOP[9].ToString().Trim();
		fansOP = dadosOP[10].ToString().Trim();
		facebookOP = dadosOP[11].ToString().Trim();
		facebookBaixistaOP = dadosOP[12].ToString().Trim();
		facebookBateristaOP = dadosOP[13].ToString().Trim();
		// Rank is not stored: it is appended to the RankOP label, so each call adds to the text
		// already there.
		GameObject.Find("RankOP").GetComponent<UILabel>().text = GameObject.Find("RankOP").GetComponent<UILabel>().text + dadosOP[14].ToString().Trim();
		versaoOP = dadosOP[15].ToString().Trim();

		
		// completaMP runs only after every field is assigned.
		dispara = GameObject.Find("Main Camera").GetComponent<verificaMP>();
		dispara.completaMP();
	}
	
	public void recebePontos(string pontos){
		// Ignored unless PontosOponenteMP exists; the label shows the raw text, then it is parsed
		// into pontosOpGameplay.
		if(GameObject.Find("PontosOponenteMP")){
			GameObject.Find("PontosOponenteMP").GetComponent<UILabel>().text = pontos;
			pontosOpGameplay = int.Parse(pontos);
		}
	}
	
	public void acabou(string info){
		// Stored on GuitarGameplay.acabouMP only while a Guitar object exists.
		if(GameObject.Find("Guitar")){
			GameObject.Find("Guitar").GetComponent<GuitarGameplay>().acabouMP = info;
		}
	}
	
	/// <summary>
	/// The response text is not read; any call reloads GuitarUnity.
	/// </summary>
	public void reiniciaJogo(string resposta){		
		Application.LoadLevel("GuitarUnity");
	}
	
	void AbrePrompt(){
		//verifica se a janela nao esta na area de atualizacao de jogo
		if(!GameObject.Find("AtualizaJogo")){			
			// An existing prompt is destroyed immediately so the new one is the only object Find
			// returns by that name.
			if(GameObject.Find("PromptDesconectado")){
				DestroyImmediate(GameObject.Find("PromptDesconectado"));
			}			
			GameObject prompt = Instantiate(Resources.Load("UI/PromptDesconectado")) as GameObject;
			prompt.name = "PromptDesconectado";
			// With a Guitar object present the prompt goes under CameraPrompt, otherwise under
			// Camera.
			if(GameObject.Find("Guitar")){
				prompt.transform.parent = GameObject.Find("CameraPrompt").transform;
			}else{
				prompt.transform.parent = GameObject.Find("Camera").transform;
			}
			prompt.transform.localPosition = new Vector3(0, 0, -700);
			prompt.transform.localScale = new Vector3(1, 1, 1);	
			carregaPrompt();
			
			//anima
			GameObject.Find("PromptBox").transform.localScale = new Vector3(0, 0, 0);
			iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", .5f, "easetype", "easeOutBack"));
			
			// With a Guitar object, every descendant including inactive ones is moved to layer 10,
			// as carregaPrompt does for DesconectadoMP.
			if(GameObject.Find("Guitar")){
				foreach (Transform child in GameObject.Find("PromptDesconectado").GetComponentsInChildren<Transform>(true)){
			        child.gameObject.layer = 10;
			    }
			}
		}
	}
	
	void carregaPrompt(){
		if(GameObject.Find("Guitar")){
			foreach (Transform child in GameObject.Find("DesconectadoMP").GetComponentsInChildren<Transform>(true)){
			    child.gameObject.layer = 10;
			}
		}
	}
}

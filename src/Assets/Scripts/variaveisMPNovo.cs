/*
 * Keeps the opponent's data for a Google Play Games real-time match on an object that survives
 * scene loads, and reacts to room events. Start subscribes the handlers, and OnDisable removes
 * them. Incoming messages are sorted by content into song data, an end signal, opponent score
 * updates or a profile string. Oponente parses the profile, decides which side acts as server and
 * then calls completaMP on the camera's verificaMPNovo. The invitation-removed, P2P-disconnect and
 * peer-left events all leave the room, show a disconnect prompt unless PanelPontos exists, and
 * reset the search scene when it is open.
 */
using UnityEngine;
using System.Collections;
using System;
using Prime31;
public class variaveisMPNovo : MonoBehaviour {

  	/// <summary>
  	/// Last message that held the song marker; filled only while a Guitar object exists.
  	/// </summary>
  	public string musica = string.Empty;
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
	public string idOP;
	public string idME;
	public string rankOP;
	public string musicaOP;
	/// <summary>
	/// 1 when the opponent's id is smaller than ours, otherwise 0; set by Oponente.
	/// </summary>
	public int servidor;
	/// <summary>
	/// Opponent score parsed from score messages; left unchanged when the text is not an integer.
	/// </summary>
	public int pontosOpGameplay;
	public verificaMPNovo dispara;
  	
	void Start () {
		// Frees unused assets and forces a collection before the object is kept for the rest of
		// the session.
		Resources.UnloadUnusedAssets();
		GC.Collect();
		
		// Survives scene loads so the handlers keep receiving events across the match scenes.
		DontDestroyOnLoad(transform.gameObject); 
		musica = string.Empty;
		
	
		GPGMultiplayerManager.onP2PDisconnectedEvent += onP2PDisconnectedEvent;
		GPGMultiplayerManager.onPeerLeftEvent += onPeerLeftEvent;
		GPGMultiplayerManager.onInvitationRemovedEvent += onInvitationRemovedEvent;
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent += onRealTimeMessageReceivedEvent;
	}
	
	void OnDisable()
	{
		GPGMultiplayerManager.onP2PDisconnectedEvent -= onP2PDisconnectedEvent;
		GPGMultiplayerManager.onPeerLeftEvent -= onPeerLeftEvent;
		GPGMultiplayerManager.onInvitationRemovedEvent -= onInvitationRemovedEvent;
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent -= onRealTimeMessageReceivedEvent;
		
	}
	//SAIU DO JOGO!!!!!!------------------------
	
	   void OnApplicationQuit()
	{
		// Leaves the multiplayer room when the application quits.
		GPGMultiplayer.leaveRoom();
	}
	/// <summary>
	/// The three disconnect handlers behave alike: they leave the room, open the prompt unless
	/// PanelPontos exists, and reset the scene only while PanelProcurando exists.
	/// </summary>
	void onInvitationRemovedEvent(string error){
		Debug.Log("====> OPONENTE DESCONECTOU!!!!!!");
		
		GPGMultiplayer.leaveRoom();
		
		if(!GameObject.Find("PanelPontos"))
		{
			AbrePrompt();
		}
		
		if(GameObject.Find("PanelProcurando"))
		{
			GameObject.Find("Main Camera").GetComponent<verificaMPNovo>().ResetaCena();
		}
	}
	
	void onP2PDisconnectedEvent(string playerId){
		Debug.Log("====> OPONENTE DESCONECTOU!!!!!!");
		
		GPGMultiplayer.leaveRoom();
		
		if(!GameObject.Find("PanelPontos"))
		{
			AbrePrompt();
		}
		
		if(GameObject.Find("PanelProcurando"))
		{
			GameObject.Find("Main Camera").GetComponent<verificaMPNovo>().ResetaCena();
		}
	}
	
	void onPeerLeftEvent(string playerId){
		Debug.Log("====> OPONENTE DESCONECTOU!!!!!!");
		
		GPGMultiplayer.leaveRoom();
		
		if(!GameObject.Find("PanelPontos"))
		{
			AbrePrompt();
		}
		
		if(GameObject.Find("PanelProcurando"))
		{
			GameObject.Find("Main Camera").GetComponent<verificaMPNovo>().ResetaCena();
		}
	}
	
	
	void onRealTimeMessageReceivedEvent(string senderParticipantId, byte[] dados)
		{ 
		   	// The payload is read as UTF-8 text.
		   	string info =System.Text.Encoding.UTF8.GetString(dados);
	
		   		// Branches are tested in order: the song marker with a Guitar present, the exact
		   		// text Acabou, then any text while PontosOponenteMP exists. During play, even a
		   		// profile string would land in the score label; only otherwise is it parsed as a
		   		// profile.
		   		if(info.Contains("*|/%") && GameObject.Find("Guitar")){
		   			musica = info;
		   		}else if (info == "Acabou"){
					// Acabou becomes acabou("1") on the ObjMP object's variaveisMPNovo.
					GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>().acabou("1"); 
				}
				else if (GameObject.Find("PontosOponenteMP"))
				{
					GameObject.Find("PontosOponenteMP").GetComponent<UILabel>().text = info;
					int pontosRecebidos;
					if (int.TryParse(info, out pontosRecebidos))
					{
						GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>().pontosOpGameplay = pontosRecebidos;
					}
				}			
				else 
				{	
					// Na GUITARRA USA ISSO AQUI!!!!!!!!!!!!!!!!!!!!
					
						StartCoroutine(Oponente(info));
		
				 } 
	 }
	 
	  IEnumerator Oponente (string osDados)
	 {
	 
		yield return new WaitForSeconds(.3f);
	 	 
		 // Fields are separated by *|/; at least 19 are needed because index 18 is the last one
		 // read, and shorter messages are dropped.
		 string[] dadosFinaisAndroid = osDados.Split(new string[] { "*|/" }, System.StringSplitOptions.None);
		 if (dadosFinaisAndroid.Length < 19)
		 {
			 yield break;
		 }
		 personagemOP = dadosFinaisAndroid[0].ToString().Trim();
		 nomeGCOP = dadosFinaisAndroid[1].ToString().Trim();
		 nomeBandaOP = dadosFinaisAndroid[2].ToString().Trim();
		 vocalOP = dadosFinaisAndroid[3].ToString().Trim();
		 baixistaOP = dadosFinaisAndroid[4].ToString().Trim();
		 bateristaOP = dadosFinaisAndroid[5].ToString().Trim();
		 guitarraOP = dadosFinaisAndroid[6].ToString().Trim();
		 corOP = dadosFinaisAndroid[7].ToString().Trim();
		 adesivoOP = dadosFinaisAndroid[8].ToString().Trim();
		 pontosOP = dadosFinaisAndroid[9].ToString().Trim();
		 fansOP = dadosFinaisAndroid[10].ToString().Trim();
		 facebookOP = dadosFinaisAndroid[11].ToString().Trim();
		 facebookBaixistaOP = dadosFinaisAndroid[12].ToString().Trim();
		 facebookBateristaOP = dadosFinaisAndroid[13].ToString().Trim();
		 
		 versaoOP = dadosFinaisAndroid[15].ToString().Trim();
		 idOP = dadosFinaisAndroid[16].ToString().Trim();
		 rankOP = dadosFinaisAndroid[17].ToString().Trim();
		 musicaOP = dadosFinaisAndroid[18].ToString().Trim();
	
		int idOponente;
		int idMeu;
		// Both ids must be integers, so idME has to be set before the message arrives; otherwise
		// the profile is stored but completaMP is never called.
		if (!int.TryParse(idOP, out idOponente) || !int.TryParse(idME, out idMeu))
		{
			yield break;
		}

		// Each side compares the other's id with its own: with ids 5 and 9, the side holding 9
		// gets servidor 1 and the side holding 5 gets 0; equal ids give 0 on both sides.
		if(idOponente < idMeu) {
			servidor = 1;
		}
	else {
			servidor = 0;
		}

		//Dispara Codigo Carregador do MP na camera
		dispara = GameObject.Find("Main Camera").GetComponent<verificaMPNovo>();
		 
		dispara.completaMP();
   
    }
    
	 /// <summary>
	 /// Same score update as in the message handler: always shown in the label, and stored only
	 /// when it parses as an integer.
	 /// </summary>
	 public void recebePontos(string pontos)
	{
		if(GameObject.Find("PontosOponenteMP"))
		{
			GameObject.Find("PontosOponenteMP").GetComponent<UILabel>().text = pontos;
			int pontosRecebidos;
			if (int.TryParse(pontos, out pontosRecebidos))
			{
				pontosOpGameplay = pontosRecebidos;
			}
		}
	}
	
	public void acabou(string info)
	{
		// Does nothing outside gameplay, when no Guitar object exists.
		if(GameObject.Find("Guitar"))
		{
			GameObject.Find("Guitar").GetComponent<GuitarGameplay>().acabouMP = info;
		}
	}
	
	public void reiniciaJogo(string resposta)
	{
		Application.LoadLevel("GuitarUnity");
	}
	
	void AbrePrompt()
	{
		// No prompt opens while AtualizaJogo exists.
		if(!GameObject.Find("AtualizaJogo"))
		{
			if(GameObject.Find("PromptDesconectado"))
			{
   				// DestroyImmediate removes the old prompt at once, so the Find calls below reach
   				// only the new one; a deferred Destroy would leave it findable for the rest of the
   				// frame.
   				DestroyImmediate(GameObject.Find("PromptDesconectado"));
   			}
   			GameObject PromptDisc = Instantiate(Resources.Load("UI/PromptDesconectado")) as GameObject;
   			PromptDisc.name = "PromptDesconectado";
   			// During gameplay the prompt goes under CameraPrompt; otherwise it goes under Camera.
   			if(GameObject.Find("Guitar"))
   			{
   				PromptDisc.transform.parent = GameObject.Find("CameraPrompt").transform;
   			}
   			else
   			{
   				PromptDisc.transform.parent = GameObject.Find("Camera").transform;
   			}
   			PromptDisc.transform.localPosition = new Vector3(0, 0, -700);
   			PromptDisc.transform.localScale = new Vector3(1, 1, 1);
   			carregaPrompt();
   			
   			// Pops the box in from zero to full size over half a second.
   			GameObject.Find("PromptBox").transform.localScale = new Vector3(0, 0, 0);
   			iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale",new Vector3(1, 1, 1),"time",.5f,"easetype","easeOutBack"));
   			
   			
   			if(GameObject.Find("Guitar"))
   			{
   				// During gameplay every child, inactive ones included, is moved to layer 10.
   				Transform[] objetos = GameObject.Find("PromptDesconectado").GetComponentsInChildren<Transform>(true);
						
							
				foreach (Transform objeto in objetos)
				{
					objeto.gameObject.layer = 10;
				}
   			}
		}
	}
	
	/// <summary>
	/// Applies the same layer 10 change to the DesconectadoMP hierarchy during gameplay.
	/// </summary>
	void carregaPrompt()
	{
		if(GameObject.Find("Guitar"))
   			{
   				Transform[] objetos = GameObject.Find("DesconectadoMP").GetComponentsInChildren<Transform>(true);
						
							
				foreach (Transform objeto in objetos)
				{
					objeto.gameObject.layer = 10;
				}
   			}
	}
}

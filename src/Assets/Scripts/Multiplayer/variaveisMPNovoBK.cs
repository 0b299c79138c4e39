/*
 * Persistent multiplayer state holder that survives scene loads and turns Google Play Games
 * real-time room events into game state. Start subscribes three GPGMultiplayerManager events and
 * OnDisable removes them. Each incoming message is decoded as UTF-8 and routed by content and by
 * which scene objects exist: a song selection, an end-of-match signal, an opponent score, or the
 * opponent's profile record. The profile is parsed by the Oponente coroutine, which also picks the
 * host flag and hands off to verificaMPNovo.completaMP. Disconnect events leave the room and raise
 * the disconnection prompt.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Prime31;

public class variaveisMPNovoBK : MonoBehaviour
{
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
	public string facebookBaixistaOP; 		// Esta na posicao 12
	public string facebookBateristaOP; 		// Esta na posicao 13
	/// <summary>
	/// Only logged by Oponente; the fields above are filled from the split message instead.
	/// </summary>
	public string dadosOponente = string.Empty;

	/// <summary>
	/// Holds the whole raw message, marker included, when a song choice arrives during gameplay.
	/// </summary>
	public string musica = string.Empty; 

	public string versaoOP;
	public string idOP;
	/// <summary>
	/// Must hold the local numeric id before the opponent profile arrives, because Oponente
	/// compares it with idOP.
	/// </summary>
	public string idME;
	public string rankOP;
	
	/// <summary>
	/// 1 when the opponent's id is numerically lower than the local one, else 0; set only by
	/// Oponente.
	/// </summary>
	public int servidor;

	public int pontosOpGameplay;

	public verificaMPNovo dispara;

	void Start()
	{
		// Frees unused assets and forces a collection once, as this object is created.
		Resources.UnloadUnusedAssets();
		GC.Collect();
		Debug.Log("O OBJETO MULTIPLAYER <==================================================");
		// Keeps this object alive across scene loads so the event subscriptions made next keep
		// receiving.
		DontDestroyOnLoad(this);
		GPGMultiplayerManager.onP2PDisconnectedEvent += onP2PDisconnectedEvent;
		GPGMultiplayerManager.onInvitationRemovedEvent += onInvitationRemovedEvent;
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent += onRealTimeMessageReceivedEvent;
	}


	void OnDisable()
	{
		Debug.Log("==> DESTRUIU VARIAVEISMPNOVO, ESTA MERDA!!!!!!!!!!!!!!! ---------------------------------------------------------DDDDDDDDDDDDDDDDDDDDDDDDD");
		GPGMultiplayerManager.onP2PDisconnectedEvent -= onP2PDisconnectedEvent;
		GPGMultiplayerManager.onInvitationRemovedEvent -= onInvitationRemovedEvent;
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent -= onRealTimeMessageReceivedEvent;
	}


	void OnApplicationQuit ()
	{
		GPGMultiplayer.leaveRoom();
	}


	/// <summary>
	/// Handled the same as a peer disconnect: leave the room, show the prompt unless the score
	/// panel is open, and reset the search scene if it is active.
	/// </summary>
	void onInvitationRemovedEvent ( string error )
	{
		Debug.Log ("====> OPONENTE DESCONECTOU!!!!!!");
		GPGMultiplayer.leaveRoom();

		// While the results panel "PanelPontos" is present, no disconnection prompt is shown.
		if(!GameObject.Find("PanelPontos"))
		{
			AbrePrompt();
		}

		if(GameObject.Find("PanelProcurando"))
		{
			GameObject.Find("Main Camera").GetComponent<verificaMPNovo>().ResetaCena();
		}
	}


	void onP2PDisconnectedEvent ( string playerId )
	{
		Debug.Log ("====> OPONENTE DESCONECTOU!!!!!!");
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


	void onRealTimeMessageReceivedEvent ( string senderParticipantId, byte[] data )
	{
		var receivedString = Encoding.UTF8.GetString( data );
		Debug.Log ("-------> RECEBE DADOS " + receivedString + " ---------------------------------------------------------rrrrrrrrrrrrrrrrrrrrrrrrrrrrRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRR");

		// Checked first because profile records also contain "*|/"; song messages carry the extra
		// "%" and are only accepted while the "Guitar" object exists.
		if(receivedString.Contains("*|/%") && GameObject.Find("Guitar"))
		{
			Debug.Log("===========> QUAL MUSICA.");	
			musica = receivedString;
		}
		else if(receivedString == "Acabou")
		{
			Debug.Log("===========> ACABOU.");	
			GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>().acabou("1");
		}
		else if(GameObject.Find("PontosOponenteMP"))
		{
			Debug.Log("===========> PONTOS.");	
			GameObject.Find("PontosOponenteMP").GetComponent<UILabel>().text = receivedString;
			GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>().pontosOpGameplay = int.Parse(receivedString);
		}
		else
		{
			Debug.Log("SAO OS DADOS DO OPONENTE, CHAMA IENUMERATOR");

			// Everything else is treated as the opponent profile and parsed after a short delay.
			StartCoroutine(Oponente(receivedString));
		}
	}


	/// <summary>
	/// Splits on the literal "*|/", so "a*|/b" yields ["a","b"]; records with fewer than 18 fields
	/// are dropped without changing any field.
	/// </summary>
	IEnumerator Oponente(string osDados)
	{
		Debug.Log("===========> OS DADOS: " + dadosOponente);

		// Delays parsing by 0.3 seconds of scaled game time.
		yield return new WaitForSeconds(0.3f);

		Debug.Log("===========> DADOS OPONENTE.");

		string[] dadosFinaisAndroid = osDados.Split(new string[] { "*|/" }, StringSplitOptions.None);
		if (dadosFinaisAndroid.Length < 18)
		{
			yield break;
		}

		personagemOP = dadosFinaisAndroid[0].ToString().Trim();
		Debug.Log ("PERSONAGEM: " + personagemOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		nomeGCOP = dadosFinaisAndroid[1].ToString().Trim();
		Debug.Log ("NOME: " + nomeGCOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		nomeBandaOP = dadosFinaisAndroid[2].ToString().Trim();
		Debug.Log ("BANDA: " + nomeBandaOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		vocalOP = dadosFinaisAndroid[3].ToString().Trim();
		Debug.Log ("VOCAL: " + vocalOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		baixistaOP = dadosFinaisAndroid[4].ToString().Trim();
		Debug.Log ("BAIXISTA: " + baixistaOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		bateristaOP = dadosFinaisAndroid[5].ToString().Trim();
		Debug.Log ("BATERA: " + bateristaOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		guitarraOP = dadosFinaisAndroid[6].ToString().Trim();
		Debug.Log ("GUITA: " + guitarraOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		corOP = dadosFinaisAndroid[7].ToString().Trim();
		Debug.Log ("COR: " + corOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		adesivoOP = dadosFinaisAndroid[8].ToString().Trim();
		Debug.Log ("ADESIVO: " + adesivoOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		pontosOP = dadosFinaisAndroid[9].ToString().Trim();
		Debug.Log ("PONTOS: " + pontosOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		fansOP = dadosFinaisAndroid[10].ToString().Trim();
		Debug.Log ("FANS: " + fansOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		facebookOP = dadosFinaisAndroid[11].ToString().Trim();
		Debug.Log ("FACE: " + facebookOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		facebookBaixistaOP = dadosFinaisAndroid[12].ToString().Trim();
		Debug.Log ("FACE BAIXO: " + facebookBaixistaOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		facebookBateristaOP = dadosFinaisAndroid[13].ToString().Trim();
		Debug.Log ("FACE BATERA: " + facebookBateristaOP + " ---------------------------------------------------------dasfadsfdsfdsf");	
		// Fields 15 to 17 carry version, id and rank; field 14 is not read here.
		versaoOP = dadosFinaisAndroid[15].ToString().Trim();
		Debug.Log ("VERSAO: " + versaoOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		idOP = dadosFinaisAndroid[16].ToString().Trim();
		Debug.Log ("ID: " + idOP + " ---------------------------------------------------------dasfadsfdsfdsf");
		rankOP = dadosFinaisAndroid[17].ToString().Trim();
		Debug.Log ("RANK: " + rankOP + " ---------------------------------------------------------dasfadsfdsfdsf");

        // Example: idOP "5" and idME "9" give servidor 1; equal ids give 0. A non-numeric id
        // throws, ending the coroutine before completaMP runs.
        if (int.Parse(idOP) < int.Parse(idME))
        {
            servidor = 1;
        }
        else
        {
            servidor = 0;
        }

		// Caches the Main Camera's verificaMPNovo and tells it the opponent data is complete.
		dispara = GameObject.Find("Main Camera").GetComponent<verificaMPNovo>();
		dispara.completaMP();
	}


	/// <summary>
	/// Updates the score label and stored score only while the label exists; otherwise the value is
	/// discarded.
	/// </summary>
	public void recebePontos(string pontos)
	{
		if(GameObject.Find("PontosOponenteMP"))
		{
			GameObject.Find("PontosOponenteMP").GetComponent<UILabel>().text = pontos;
			pontosOpGameplay = int.Parse(pontos);
		}
	}


	/// <summary>
	/// Passes the end flag to the gameplay component; ignored outside gameplay.
	/// </summary>
	public void acabou(string info)
	{
		if(GameObject.Find("Guitar"))
		{
			GameObject.Find("Guitar").GetComponent<GuitarGameplay>().acabouMP = info;
		}
	}

	/// <summary>
	/// The response argument is ignored; the gameplay scene is always reloaded.
	/// </summary>
	public void reiniciaJogo(string resposta)
	{
		Application.LoadLevel("GuitarUnity");
	}

	void AbrePrompt()
	{
		// No prompt while "AtualizaJogo" is present.
		if(!GameObject.Find("AtualizaJogo"))
		{
			if(GameObject.Find("PromptDesconectado"))
			{
				// Removes any earlier prompt so only one exists and the Find calls below resolve
				// to the new one.
				DestroyImmediate(GameObject.Find("PromptDesconectado"));
			}
			
			GameObject prompt = Instantiate(Resources.Load("UI/PromptDesconectado")) as GameObject;
			prompt.name = "PromptDesconectado";
			
			// During gameplay the prompt is parented to the prompt camera, otherwise to "Camera".
			if(GameObject.Find("Guitar"))
			{
				prompt.transform.parent = GameObject.Find("CameraPrompt").transform;
			}
			else
			{
				prompt.transform.parent = GameObject.Find("Camera").transform;
			}
			
			prompt.transform.localPosition = new Vector3(0,0,-700f);
			prompt.transform.localScale = new Vector3(1,1,1);
			
			carregaPrompt();
			
			// Starts the box at zero scale and grows it to full size over 0.5 seconds with an
			// overshoot ease.
			GameObject.Find("PromptBox").transform.localScale = new Vector3(0,0,0);
			iTween.ScaleTo(GameObject.Find("PromptBox"),iTween.Hash("scale",new Vector3(1, 1, 1),"time",0.5f,"easetype","easeOutBack"));

			if(GameObject.Find("Guitar"))
			{
				// In gameplay every child, including inactive ones, is moved to layer 10.
				foreach (Transform trans in GameObject.Find("PromptDesconectado").GetComponentsInChildren<Transform>(true))
				{
					trans.gameObject.layer = 10;
				}
			}
		}
	}

	/// <summary>
	/// Applies the same layer 10 change to the "DesconectadoMP" hierarchy, only during gameplay.
	/// </summary>
	void carregaPrompt()
	{
		if(GameObject.Find("Guitar"))
		{
			foreach (Transform trans in GameObject.Find("DesconectadoMP").GetComponentsInChildren<Transform>(true))
			{
				trans.gameObject.layer = 10;
			}
		}
	}
}

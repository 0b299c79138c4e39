/*
 * Drives the multiplayer matchmaking screen. It listens to room and invitation events from
 * GPGMultiplayerManager and counts down while searching. Once a room connects, it sends the local
 * player's profile to every peer as one delimited string. completaMP then reads the opponent's
 * data from the variaveisMPNovo on ObjMP and compares game versions. A newer opponent opens an
 * update prompt, an older one makes this client leave and search again, and an equal one shows the
 * opponent's band, photos and guitar and starts a five-second countdown to the match scene. Both
 * countdowns share the tempo field, so a room connection cancels the search timer and resets tempo
 * to 5 before the match countdown can start.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Prime31;

public class verificaMPNovoBK : MonoBehaviour
{
	/// <summary>
	/// Component on ObjMP that holds the opponent's parsed profile; it is looked up again at the
	/// start of completaMP.
	/// </summary>
	public variaveisMPNovo oponente;
	public somaPontos objPontos;
	public GameObject guitarra;
	public string qualAtual;
	public Color corTemp;
	public variaveisGuitarras guita;
	/// <summary>
	/// Shared countdown in seconds, used by cronometro (search timeout, from 60) and by
	/// iniciaPartida (match start, from 5); whichever timer is running writes it to the Tempo
	/// label.
	/// </summary>
	public int tempo = 60;
	/// <summary>
	/// Download of the opponent's profile photo, kept as a field so CarregaFotoFace can wait on it.
	/// </summary>
	private WWW www ;
    private string posicao ;
    /// <summary>
    /// Original text of the opponent's points and fans labels, captured once in Start and used as a
    /// prefix, so a repeated completaMP replaces the value instead of appending to it.
    /// </summary>
    private string textoPontos ;
    private string textoFans ;
    /// <summary>
    /// Random id from 0 to 99999, generated again on each room connection and sent with the
    /// profile.
    /// </summary>
    public int idme;
	
	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the static events from calling into a
	/// disabled or destroyed component.
	/// </summary>
	void OnEnable()
	{
		GPGMultiplayerManager.onRoomConnectedEvent += onRoomConnectedEvent;
		GPGMultiplayerManager.onP2PConnectedEvent += onP2PConnectedEvent;
		GPGMultiplayerManager.onInvitePlayersCompletedEvent += onInvitePlayersCompletedEvent;
		GPGMultiplayerManager.onInvitationInboxCompletedEvent += onInvitationInboxCompletedEvent;
	}
	
	void OnDisable()
	{
		Debug.Log("==> DESTRUIU VERIFICANOVOMP!!!!!!!!!!!!! ---------------------------------------------------------DDDDDDDDDDDDDDDDDDDDDDDDD");
		GPGMultiplayerManager.onRoomConnectedEvent -= onRoomConnectedEvent;
		GPGMultiplayerManager.onP2PConnectedEvent -= onP2PConnectedEvent;
		GPGMultiplayerManager.onInvitePlayersCompletedEvent -= onInvitePlayersCompletedEvent;
		GPGMultiplayerManager.onInvitationInboxCompletedEvent -= onInvitationInboxCompletedEvent;
	}
	
	/// <summary>
	/// Room joined: stops the search timeout, hides the searching and retry panels, and sets tempo
	/// to 5 for the match countdown that completaMP starts later. Panels are hidden by scaling to
	/// 0.001 rather than by deactivating them, because GameObject.Find only returns active objects
	/// and later code looks them up by name.
	/// </summary>
	public void onRoomConnectedEvent( GPGRoom room, GPGRoomUpdateStatus status )
	{
        Debug.Log("=====>>> ENTROU NA SALA ---------------------------------------------------------dasfadsfdsfdsf");

        CancelInvoke("cronometro");

        GameObject.Find("PanelProcurando").transform.localScale = new Vector3(0.001f, 0.001f, 1f);
        GameObject.Find("PanelTentar").transform.localScale = new Vector3(0.001f, 0.001f, 1f);
        tempo = 5;
        GameObject.Find("Tempo").GetComponent<UILabel>().text = "5";

        StartCoroutine("preencheOponente");
	}

	public void onP2PConnectedEvent(string idOponente)
	{
        Debug.Log("===> OPONENTE CONECTOU!!! " + idOponente + " ---------------------------------------------------------dasfadsfdsfdsf");
	}
	
	/// <summary>
	/// rolou is true when the player picked whom to play with; only then is the choice panel
	/// hidden.
	/// </summary>
	public void onInvitePlayersCompletedEvent( bool rolou )
	{
        //se usuario selecionou com quem jogar
		if( rolou )
		{
            GameObject.Find("PanelEscolha").transform.localScale = new Vector3( 0.001f, 0.001f, 1f );
		}
	}
    private void onInvitationInboxCompletedEvent(bool aceitou)
    {
        Debug.Log("====> COMPLETOU TELA DE ACEITE OU RECUSA DO CONVITE");

        if (aceitou)
        {
            Debug.Log("====> ACEITOU O CONVITE");
        }
        else
        {
            Debug.Log("====> RECUSOU O CONVITE");
        }
    }

    /// <summary>
    /// contectadoMP equal to 1 marks a scene entered with an invitation pending. The room is joined
    /// with the stored idConvite and the flag is cleared, so a later Start does not join again.
    /// </summary>
    public void Start()
    {
        Debug.Log("====> INICIOU FASE MULTIPLAYER");

        objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
        textoPontos = GameObject.Find("PontosTotaisOP").GetComponent<UILabel>().text;
        textoFans = GameObject.Find("FansTotaisOP").GetComponent<UILabel>().text;

        if (objPontos.contectadoMP == 1)
        {
            GameObject.Find("PanelEscolha").transform.localScale = new Vector3(0.001f, 0.001f, 1f);
            GPGMultiplayer.joinRoomWithInvitation(objPontos.idConvite);
            GPGMultiplayer.showInvitationInbox();
            objPontos.contectadoMP = 0;
        }
    }
    /// <summary>
    /// Returns the screen to the choice panel: leaves the room, hides the other panels, restores
    /// tempo to 60, stops both timers and destroys the opponent's guitar miniature.
    /// </summary>
    public void ResetaCena()
    {
        GPGMultiplayer.leaveRoom();

        GameObject.Find("PanelEscolha").transform.localScale = new Vector3(1f, 1f, 1f);
        GameObject.Find("PanelProcurando").transform.localScale = new Vector3(0.001f, 0.001f, 1f);
        GameObject.Find("PanelTentar").transform.localScale = new Vector3(0.001f, 0.001f, 1f);
        GameObject.Find("PanelOponente").transform.localScale = new Vector3(0.001f, 0.001f, 1f);

        tempo = 60;
        GameObject.Find("Tempo").GetComponent<UILabel>().text = "60";
        CancelInvoke("cronometro");
        CancelInvoke("iniciaPartida");
        Destroy(guitarra);
    }
	
	/// <summary>
	/// Search timeout, called each second by InvokeRepeating. Starting from 60, it reaches 0 on the
	/// sixtieth call, then leaves the room and shows the choice panel again.
	/// </summary>
	void cronometro()
	{
		tempo--;
		GameObject.Find("Tempo").GetComponent<UILabel>().text = tempo.ToString();
		
		if( tempo <= 0 )
		{
			//saiu da sala
			GPGMultiplayer.leaveRoom();
			CancelInvoke("cronometro");
			GameObject.Find("PanelEscolha").transform.localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("PanelProcurando").transform.localScale = new Vector3( 0.001f, 0.001f, 1f );
		}
	}

	/// <summary>
	/// Builds the local profile and sends it to every peer in the room. A missing Facebook id
	/// becomes "0", the value completaMP checks for to mean no photo.
	/// </summary>
	IEnumerator preencheOponente()
	{
        Debug.Log("ENVIA MEUS DADOS PRO OPONENTE ---------------------------------------------------------PPPPPPPPPPPPPPPPPPPPPPPPPPPPP");

        string facebook = "";
        if (!PlayerPrefs.HasKey("IdFace") || PlayerPrefs.GetString("IdFace") == string.Empty)
            facebook = "0";
        else
            facebook = PlayerPrefs.GetString("IdFace");

        string facebookBaixista = "";
        if (!PlayerPrefs.HasKey("baixistasFacebook"))
            facebookBaixista = "0";
        else
            facebookBaixista = PlayerPrefs.GetString("baixistasFacebook");

        string facebookBaterista = "";
        if (!PlayerPrefs.HasKey("bateristasFacebook"))
            facebookBaterista = "0";
        else
            facebookBaterista = PlayerPrefs.GetString("bateristasFacebook");


        // Random.Range with int arguments excludes the upper bound, so the id is at most 99999.
        idme = UnityEngine.Random.Range(0, 100000);

        GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>().idME = idme.ToString();

        // These defaults are written back to PlayerPrefs, so they persist beyond this message.
        if (PlayerPrefs.GetString("nomeGC") == string.Empty || !PlayerPrefs.HasKey("nomeGC"))
            PlayerPrefs.SetString("nomeGC", "Unknown");

        if(PlayerPrefs.GetString("vocaisEmUso") == string.Empty || !PlayerPrefs.HasKey("vocaisEmUso"))
            PlayerPrefs.SetString("vocaisEmUso", "VAZIO");

        // Eighteen fields joined by the separator "*|/". The position of each field is the message
        // format, so the order must stay fixed, and a value that contains the separator would
        // shift every later field. The guitar fields use the guitarraEmUso index: index 2 reads
        // nomeGuitarra2, corGuitarra2 and adesivoGuitarra2.
        string texto = PlayerPrefs.GetString("personagemJogador") + "*|/" +
                        PlayerPrefs.GetString("nomeGC") + "*|/" +
                        PlayerPrefs.GetString("nomeBanda") + "*|/" +
                        PlayerPrefs.GetString("vocaisEmUso").ToUpper() + "*|/" +
                        PlayerPrefs.GetString("baixistasEmUso").ToUpper() + "*|/" +
                        PlayerPrefs.GetString("bateristasEmUso").ToUpper() + "*|/" +
                        PlayerPrefs.GetString("nomeGuitarra" + PlayerPrefs.GetInt("guitarraEmUso").ToString()) + "*|/" +
                        PlayerPrefs.GetString("corGuitarra" + PlayerPrefs.GetInt("guitarraEmUso").ToString()) + "*|/" +
                        PlayerPrefs.GetString("adesivoGuitarra" + PlayerPrefs.GetInt("guitarraEmUso").ToString()) + "*|/" +
                        objPontos.pontosTotais.ToString() + "*|/" +
                        CryptoPlayerPrefs.GetInt("fans", 0).ToString() + "*|/" +
                        facebook + "*|/" +
                        facebookBaixista + "*|/" +
                        facebookBaterista + "*|/" +
                        GameObject.Find("Main Camera").GetComponent<telaMultiplayerNovo>().meuRank + "*|/" + PlayerPrefs.GetInt("versao").ToString() + "*|/" +
												idme.ToString() + "*|/" +
                        GameObject.Find("Rank").GetComponent<UILabel>().text;

		// Short delay before sending; the string is already built, so the values sent are those
		// read before the wait.
		yield return new WaitForSeconds (0.1f);
  
        Debug.Log("MEUS DADOS SAO: " + texto + " ----------------------");

        GPGMultiplayer.sendReliableRealtimeMessageToAll(System.Text.Encoding.UTF8.GetBytes(texto));
	}
	/// <summary>
	/// Match countdown, run each second after the versions match. From tempo 5 it ticks 4, 3, 2, 1,
	/// 0, and on the fifth call it spends one stamina point and loads the GuitarUnity scene.
	/// </summary>
	void iniciaPartida()
	{
		tempo--;
		GameObject.Find("Tempo").GetComponent<UILabel>().text = tempo.ToString();
		
		if( tempo <= 0 )
		{
			CancelInvoke("iniciaPartida");
			PlayerPrefs.SetInt("estamina", PlayerPrefs.GetInt("estamina") - 1);
			Application.LoadLevel("GuitarUnity" );
		}
    }

    /// <summary>
    /// Acts on the opponent's data by version. A higher opponent version opens the update prompt. A
    /// lower one leaves the room, creates a new one with createRoomProgrammatically and restarts
    /// the 60-second search timer. Equal versions fill in the opponent panel. versaoOP must be an
    /// integer string, or int.Parse throws.
    /// </summary>
    public void completaMP()
    {
        oponente = GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>();

		if(int.Parse(oponente.versaoOP) > PlayerPrefs.GetInt("versao"))
		{
            AbrePrompt();
		}
		else if(int.Parse(oponente.versaoOP) < PlayerPrefs.GetInt("versao"))
		{
			GPGMultiplayer.leaveRoom();
			tempo = 60;
			GameObject.Find("Tempo").GetComponent<UILabel>().text = "60";
			// Removing before adding leaves exactly one subscription, so the handler does not run
			// twice on the next room connection.
			GPGMultiplayerManager.onRoomConnectedEvent -= onRoomConnectedEvent;
			GPGMultiplayerManager.onRoomConnectedEvent += onRoomConnectedEvent;
			GPGMultiplayer.createRoomProgrammatically(1, 1, 0, 1);
			InvokeRepeating("cronometro", 1, 1);
		}
		else
		{
        	Debug.Log("RECEBI DADOS DO OPONENTE ----------------------");

        	InvokeRepeating("iniciaPartida", 1, 1);

        	// With an id, the opponent's character sprite is hidden and the photo is downloaded.
        	// With "0", the character sprite is shown and both photo textures are disabled.
        	if (oponente.facebookOP != "0")
        	{
                GameObject.Find("MeuPersonagemOP").GetComponent<UISprite>().enabled = false;

                string fotoURL = "https://graph.facebook.com/v2.0/" + oponente.facebookOP + "/picture?width=164&height=164";
                www = new WWW(fotoURL);
           		StartCoroutine(CarregaFotoFace());
        	}
        	else
        	{
        		GameObject.Find("MeuPersonagemOP").GetComponent<UISprite>().spriteName = oponente.personagemOP;
        		GameObject.Find("MascaraFotoOP").GetComponent<UITexture>().enabled = false;
        		GameObject.Find("MeuPersonagemFaceOP").GetComponent<UITexture>().enabled = false;
        	}

        		Debug.Log("FOTO FACE: " + oponente.facebookOP + " oooooooooooooooooooooooooooooooooooooo");
				Debug.Log("FOTO: " + oponente.personagemOP + " oooooooooooooooooooooooooooooooooooooo");

			if (oponente.vocalOP != string.Empty && oponente.vocalOP != "VAZIO")
        		GameObject.Find("VocalOP").GetComponent<UISprite>().spriteName = oponente.vocalOP;
			else
				GameObject.Find("VocalOP").GetComponent<UISprite>().spriteName = "VAZIO";

			Debug.Log("VOCAL: " + oponente.vocalOP + " oooooooooooooooooooooooooooooooooooooo");

        	// The bassist photo is fetched only when the local Facebook session is valid; with an
        	// id but no session, neither the sprite nor the photo changes. The drummer block below
        	// follows the same rule.
        	if (oponente.facebookBaixistaOP != "0")
        	{
                bool logado = Prime31.FacebookCombo.isSessionValid();

        		if(logado)
        		{
                    GameObject.Find("BaixistaOP").GetComponent<UISprite>().enabled = false;

             		StartCoroutine(Prime31.Facebook.instance.fetchImageAtUrl("https://graph.facebook.com/v2.0/" + oponente.facebookBaixistaOP + "/picture?width=200&height=200", (tex) =>
               	{
               		GameObject.Find("MeuBaixistaFaceOP").GetComponent<UITexture>().material.mainTexture = tex;
               	} ) );
           	}
        	}
        	else
        	{
        		GameObject.Find("BaixistaOP").GetComponent<UISprite>().spriteName = oponente.baixistaOP;
        		GameObject.Find("MascaraFotoBaixistaOP").GetComponent<UITexture>().enabled = false;
        		GameObject.Find("MeuBaixistaFaceOP").GetComponent<UITexture>().enabled = false;
        	}

			Debug.Log("BAIXISTA: " + oponente.baixistaOP + " oooooooooooooooooooooooooooooooooooooo");
			Debug.Log("BAIXISTA FACE: " + oponente.facebookBaixistaOP + " oooooooooooooooooooooooooooooooooooooo");

			if (oponente.facebookBateristaOP != "0")
        	{
                bool logado = Prime31.FacebookCombo.isSessionValid();

        		if(logado)
        		{
                    GameObject.Find("BateristaOP").GetComponent<UISprite>().enabled = false;

             		StartCoroutine(Prime31.Facebook.instance.fetchImageAtUrl("https://graph.facebook.com/v2.0/" + oponente.facebookBateristaOP + "/picture?width=200&height=200", (tex) =>
               	{
               		GameObject.Find("MeuBateristaFaceOP").GetComponent<UITexture>().material.mainTexture = tex;
               	} ) );
           	}
        	}
        	else
        	{
        		GameObject.Find("BateristaOP").GetComponent<UISprite>().spriteName = oponente.bateristaOP;
        		GameObject.Find("MascaraFotoBateristaOP").GetComponent<UITexture>().enabled = false;
        		GameObject.Find("MeuBateristaFaceOP").GetComponent<UITexture>().enabled = false;
        	}

			Debug.Log("BATERA: " + oponente.bateristaOP + " oooooooooooooooooooooooooooooooooooooo");
			Debug.Log("BATERA FACE: " + oponente.facebookBateristaOP + " oooooooooooooooooooooooooooooooooooooo");

        	GameObject.Find("NomeGCOP").GetComponent<UILabel>().text = oponente.nomeGCOP;
			Debug.Log("NOME: " + oponente.nomeGCOP + " oooooooooooooooooooooooooooooooooooooo");
            GameObject.Find("RankOP").GetComponent<UILabel>().text = oponente.rankOP;
            Debug.Log("RANK: " + oponente.rankOP + " oooooooooooooooooooooooooooooooooooooo");
            GameObject.Find("NomeBandaOP").GetComponent<UILabel>().text = oponente.nomeBandaOP;
			Debug.Log("BANDA: " + oponente.nomeBandaOP + " oooooooooooooooooooooooooooooooooooooo");
        	// Prefix from Start plus the opponent's value: a prefix of "Points: " and a value of
        	// "1500" gives "Points: 1500".
        	GameObject.Find("PontosTotaisOP").GetComponent<UILabel>().text = textoPontos + oponente.pontosOP;
			Debug.Log("PONTOS: " + oponente.pontosOP + " oooooooooooooooooooooooooooooooooooooo");
        	GameObject.Find("FansTotaisOP").GetComponent<UILabel>().text = textoFans + oponente.fansOP;
			Debug.Log("FANS: " + oponente.fansOP + " oooooooooooooooooooooooooooooooooooooo");
        	// Reads back the three labels just set, so it must run after them.
        	GameObject.Find("MeusDadosOP").GetComponent<UILabel>().text = GameObject.Find("PontosTotaisOP").GetComponent<UILabel>().text + " - " + GameObject.Find("FansTotaisOP").GetComponent<UILabel>().text + " - RANK: " + GameObject.Find("RankOP").GetComponent<UILabel>().text;
        
        	GameObject.Find("PanelOponente").transform.localScale = new Vector3( 1f, 1f, 1f );
        	GameObject.Find("AberturaParticulasOP").particleEmitter.emit = true;
        
        	//carrega guitarra  
        	qualAtual = oponente.guitarraOP;
			Debug.Log("GUITA: " + oponente.guitarraOP + " oooooooooooooooooooooooooooooooooooooo");

        	// The prefab path is Guitarras/ followed by the guitar name and PF. The instance
        	// starts at scale 0.001 and is tweened to 2000 at the end, so it grows into view.
        	guitarra = (GameObject)Instantiate(Resources.Load("Guitarras/" + qualAtual + "PF"));
			
			Debug.Log("DEU INSTANTIATE DA GUITA");

        	guitarra.name = qualAtual+"MiniaturaOP";

			Debug.Log("MUDOU NOME DA GUITA");

        	guitarra.transform.parent = GameObject.Find("GuitarraMiniaturaOP").transform;

			Debug.Log("BOTOU PARENT DA GUITA");
        
        	guitarra.transform.localPosition = new Vector3( 0f, -90f, -20f );
        	guitarra.transform.localScale = new Vector3( 0.001f, 0.001f, 0.001f );
        	guitarra.transform.eulerAngles = new Vector3( 0f, 180f, 180f );

			Debug.Log("MUDOU POSICAO, SCALE E ANGULO DA GUITA");

        	guita = guitarra.GetComponent<variaveisGuitarras>();
        	
			Debug.Log("PEGOU VARIAVEIS DA GUITA");

        	// The root and its children go to the NGUI layer so the UI camera renders them. The
        	// loop below covers only immediate children, not deeper ones.
        	guitarra.layer = LayerMask.NameToLayer("NGUI");
        
			Debug.Log("MUDOU O LAYER DA GUITA");

        	// The prefab's own spinner is switched off and giraMiniatura is added in its place.
        	guitarra.GetComponent<giraGuitarras>().enabled = false;
        
        	Debug.Log("FEZ A GUITA PARAR DE GIRAR");

        	guitarra.AddComponent("giraMiniatura");
			
			Debug.Log("BOTOU COMPONENT DE GIRAR MINIATURA");

        	// Renaming base and adesivo gives them names that belong to the opponent's miniature,
        	// which the GameObject.Find texture lookup after the loop relies on.
        	foreach (Transform child in guitarra.transform)
        	{
        		child.gameObject.layer = LayerMask.NameToLayer("NGUI");
				
				Debug.Log("POE CHILDREN DA GUITA NO LAYER DO NGUI");

         		if (child.name == "base")
         		{
					Debug.Log("ACHOU BASE DA GUITA");

            		child.name = "baseMiniaturaOP";
					
					Debug.Log("MUDOU NOME DA BASE");

					Debug.Log("COR " + oponente.corOP + " oooooooooooooooooooooooooooooooooooooo");
					
					if(!guita.custom)
					{
						Debug.Log("NAO EH CUSTOM");
						
            			// Skips five characters and splits on commas: "RGBA(0.948, 0.607, 0.040,
            			// 1.000)" gives "0.948", " 0.607", " 0.040" and " 1.000)". Only the first
            			// three are parsed, leading spaces are accepted, and alpha is forced to 1.
            			string[] partesCor = oponente.corOP.Substring(5).Split(',');

						Debug.Log("DIVIDE COR");

            			child.renderer.material.color = new Color( float.Parse(partesCor[0], CultureInfo.InvariantCulture), float.Parse(partesCor[1], CultureInfo.InvariantCulture), float.Parse(partesCor[2], CultureInfo.InvariantCulture), 1f );

						Debug.Log("MUDA COR DO MATERIAL");

            			// corTemp keeps the base color for the texture choice after the loop; if
            			// no child is named base, it keeps its earlier value.
            			corTemp = child.renderer.material.color;

						Debug.Log("SALVA COR TEMP");
					}

         		}

            	if (child.name == "adesivo")
            	{
					Debug.Log("EH O CHILD ADESIVO");
					
            		child.name = "adesivoMiniaturaOP";

					Debug.Log("MUDA NOME DO OBJ ADESIVO");

					// An empty sticker name makes the sticker material fully transparent black.
					if(oponente.adesivoOP != string.Empty)
					{
						Debug.Log("TEM ADESIVO");

						child.renderer.material.mainTexture = Resources.Load("Adesivos/" + oponente.adesivoOP) as Texture;
					}
					else
					{
						Debug.Log("NAO TEM ADESIVO, COR PRETA COM ALPHA");
						
						child.renderer.material.SetColor("_Color", new Color(0f,0f,0f,0f));
					}

					Debug.Log("ADESIVO " + oponente.adesivoOP + " oooooooooooooooooooooooooooooooooooooo");
            	}
        	}
				
			if(!guita.custom)
			{
        		// Compares the color's string form, which Color.ToString prints with three
        		// decimals, against fixed values to pick a base texture; any other color keeps the
        		// prefab's texture.
        		if(corTemp.ToString() == "RGBA(0.948, 0.607, 0.040, 1.000)" || corTemp.ToString() == "RGBA(0.916, 0.526, 0.178, 1.000)")
           			GameObject.Find("baseMiniaturaOP").renderer.material.mainTexture = Resources.Load("Textures/EpiphoneGibsonBaseSun") as Texture;
        		else if(corTemp.ToString() == "RGBA(0.760, 0.561, 0.161, 1.000)")
            		GameObject.Find("baseMiniaturaOP").renderer.material.mainTexture = Resources.Load("Textures/FenderJaguarJazzmasterBaseSun") as Texture;
        		else if(corTemp.ToString() == "RGBA(0.965, 0.625, 0.113, 1.000)")
            		GameObject.Find("baseMiniaturaOP").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSun") as Texture;
        		else if(corTemp.ToString() == "RGBA(0.041, 0.352, 0.648, 1.000)")
            		GameObject.Find("baseMiniaturaOP").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSunAzul") as Texture;
			}
			
			Debug.Log("MOSTRA GUITA NA TELA");

        	iTween.ScaleTo(guitarra, iTween.Hash("scale", new Vector3( 2000f, 2000f, 2000f ), "time", 1 ) );
		}
    }

    /// <summary>
    /// Waits for the WWW started in completaMP to finish, then applies the downloaded texture to
    /// the opponent's photo.
    /// </summary>
    IEnumerator CarregaFotoFace()
    {
        yield return www;

        GameObject.Find("MeuPersonagemFaceOP").GetComponent<UITexture>().mainTexture = www.texture;
    }

    /// <summary>
    /// Shows the update prompt. An existing PromptPadrao is destroyed immediately so the Find calls
    /// below get the new one. The prompt is parented to Camera at z -300 and filled by
    /// carregaPrompt; then PromptBox is set to scale 0 and tweened to 1 over 0.5 s.
    /// </summary>
    void AbrePrompt()
    {
        if (GameObject.Find("PromptPadrao"))
            DestroyImmediate(GameObject.Find("PromptPadrao"));

        GameObject prompt = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
        prompt.name = "PromptPadrao";

        prompt.transform.parent = GameObject.Find("Camera").transform;
        prompt.transform.localPosition = new Vector3(0f, 0f, -300f);
        prompt.transform.localScale = new Vector3(1f, 1f, 1f);


        carregaPrompt();

        GameObject.Find("PromptBox").transform.localScale = new Vector3(0f, 0f, 0f);

        iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", "easeOutBack"));
    }

    /// <summary>
    /// Puts the AtualizaJogo prefab at the local origin inside PromptBox, so PromptBox must already
    /// exist from the prompt instantiated just before.
    /// </summary>
    void carregaPrompt()
    {
        GameObject prefab = Resources.Load("UI/AtualizaJogo") as GameObject;
        GameObject atualizaJogo = Instantiate(prefab) as GameObject;

        atualizaJogo.transform.parent = GameObject.Find("PromptBox").transform;

        atualizaJogo.name = "AtualizaJogo";

        atualizaJogo.transform.localPosition = new Vector3(0f, 0f, 0f);
        atualizaJogo.transform.localScale = new Vector3(1f, 1f, 1f);
    }
}

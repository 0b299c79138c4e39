/*
 * Runs a two-player online lobby on the GPGMultiplayer real-time room API. When a room connects,
 * the local player's profile is packed into one delimited string and broadcast to the room. When
 * completaMP is called, it reads the opponent's fields from the variaveisMPNovo component on ObjMP
 * and compares game versions. It then either opens an update prompt, goes back to matchmaking, or
 * shows the opponent and starts the match countdown. The shared tempo field drives two
 * InvokeRepeating countdowns, cronometro for the matchmaking timeout and iniciaPartida for the
 * match start, and each path cancels the countdown it replaces.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;
using Prime31;

public class verificaMPNovo : MonoBehaviour {

	
	/// <summary>
	/// Opponent data, read from ObjMP in completaMP; every opponent field used here comes from this
	/// component.
	/// </summary>
	public variaveisMPNovo oponente;
	public somaPontos objPontos;
	/// <summary>
	/// Opponent guitar miniature made in completaMP and destroyed by ResetaCena.
	/// </summary>
	public GameObject guitarra;
	public string qualAtual;
	/// <summary>
	/// Base colour read from the miniature; the texture choice at the end of completaMP compares
	/// its ToString text.
	/// </summary>
	public Color corTemp;
	public variaveisGuitarras guita;
	/// <summary>
	/// Download of the opponent's profile photo; any earlier request is disposed before a new one
	/// replaces it.
	/// </summary>
	WWW www;
	string posicao;
	/// <summary>
	/// Label text captured in Start and used as a fixed prefix, so each call to completaMP replaces
	/// the opponent's numbers instead of adding to them.
	/// </summary>
	string textoPontos;
	string textoFans;
	public int idme;
	/// <summary>
	/// Seconds left on whichever countdown is running: 60 for the matchmaking timeout, 5 for the
	/// match start.
	/// </summary>
	public int tempo = 60;
	
	/// <summary>
	/// Each subscription here has a matching removal in OnDisable, so a disabled object gets no
	/// room callbacks.
	/// </summary>
	void OnEnable() 
	{
		GPGMultiplayerManager.onRoomConnectedEvent += onRoomConnectedEvent;
		GPGMultiplayerManager.onRoomCreatedEvent += onRoomCreatedEvent;
		GPGMultiplayerManager.onJoinedRoomEvent += onJoinedRoomEvent;
		GPGMultiplayerManager.onP2PConnectedEvent += onP2PConnectedEvent;
		GPGMultiplayerManager.onInvitePlayersCompletedEvent += onInvitePlayersCompletedEvent;
	}
	
	
	void OnDisable() 
	{
		GPGMultiplayerManager.onRoomConnectedEvent -= onRoomConnectedEvent;
		GPGMultiplayerManager.onRoomCreatedEvent -= onRoomCreatedEvent;
		GPGMultiplayerManager.onJoinedRoomEvent -= onJoinedRoomEvent;
		GPGMultiplayerManager.onP2PConnectedEvent -= onP2PConnectedEvent;
		GPGMultiplayerManager.onInvitePlayersCompletedEvent -= onInvitePlayersCompletedEvent;
	}
	
	public void onJoinedRoomEvent( GPGRoom room, GPGRoomUpdateStatus status )
	{
		Debug.Log("=====>>> JOINED SALA NA SALA " + room + " --------------------");
	}
	
	public void onRoomCreatedEvent( GPGRoom room, GPGRoomUpdateStatus status )
	{
		Debug.Log("=====>>> CRIOU SALA NA SALA " + room + " --------------------");
	}
	
	/// <summary>
	/// Stops the matchmaking timeout and sets the clock to 5 before the profile is sent. The
	/// equal-version branch of completaMP starts iniciaPartida without resetting tempo, so the
	/// match loads after five ticks.
	/// </summary>
	public void onRoomConnectedEvent( GPGRoom room, GPGRoomUpdateStatus status )
	{
		Debug.Log( "=====>>> ENTROU NA SALA ---------------------------------------------------------dasfadsfdsfdsf" );
		CancelInvoke("cronometro");
		// Panels are hidden by shrinking them to 0.001 rather than deactivating them. They stay
		// active, so later GameObject.Find calls can still locate them.
		GameObject.Find("PanelProcurando").transform.localScale = new Vector3(0.001f, 0.001f, 1f);	
		GameObject.Find("PanelTentar").transform.localScale = new Vector3(0.001f, 0.001f, 1f);
		tempo = 5;
		GameObject.Find("Tempo").GetComponent<UILabel>().text = "5";
		StartCoroutine( "preencheOponente" );			
	}		
	
	public void onP2PConnectedEvent( string idOponente )
	{
		Debug.Log( "===> OPONENTE CONECTOU!!! " + idOponente + " ---------------------------------------------------------dasfadsfdsfdsf" );
	}		
	
	public void onInvitePlayersCompletedEvent( bool rolou )
	{
		// The choice panel is hidden only when the invite flow reports success.
		if( rolou )
			GameObject.Find("PanelEscolha").transform.localScale = new Vector3(0.001f, 0.001f, 1f);
	}
	
	public void Start () {
		
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		textoPontos = GameObject.Find("PontosTotaisOP").GetComponent<UILabel>().text;
		textoFans = GameObject.Find("FansTotaisOP").GetComponent<UILabel>().text;
		
		// A flag of 1 on somaPontos means an invitation is waiting. The lobby joins it directly
		// and clears the flag so it is used only once.
		if( objPontos.contectadoMP == 1 )
		{
			GameObject.Find("PanelEscolha").transform.localScale = new Vector3(0.001f, 0.001f, 1f);
			GPGMultiplayer.joinRoomWithInvitation( objPontos.idConvite );
			objPontos.contectadoMP = 0;
		}
	}
	
	/// <summary>
	/// Returns the lobby to the choice screen. It leaves the room, stops both countdowns, clears
	/// the chosen song and destroys the opponent's guitar miniature.
	/// </summary>
	public void ResetaCena()
	{
		GPGMultiplayer.leaveRoom();
		GameObject.Find("PanelEscolha").transform.localScale = new Vector3(1f, 1f, 1f);	
		GameObject.Find("PanelProcurando").transform.localScale = new Vector3(0.001f, 0.001f, 1f);
		GameObject.Find("PanelTentar").transform.localScale = new Vector3(0.001f, 0.001f, 1f);
		GameObject.Find("PanelOponente").transform.localScale = new Vector3(0.001f, 0.001f, 1f);		
		tempo = 60;
		GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>().musica = string.Empty;
		GameObject.Find("Tempo").GetComponent<UILabel>().text = "60";
		CancelInvoke("cronometro");
		CancelInvoke("iniciaPartida");
		Destroy( guitarra );
	}
	
	/// <summary>
	/// Matchmaking timeout, ticking once a second. Starting from 60 it reaches 0 after 60 ticks,
	/// then leaves the room and shows the choice panel again.
	/// </summary>
	void cronometro()
	{
		tempo--;
		GameObject.Find("Tempo").GetComponent<UILabel>().text = tempo.ToString();
		
		if( tempo <= 0 )
		{
			GPGMultiplayer.leaveRoom();
			CancelInvoke("cronometro");
			GameObject.Find("PanelEscolha").transform.localScale = new Vector3(1f, 1f, 1f);	
			GameObject.Find("PanelProcurando").transform.localScale = new Vector3(0.001f, 0.001f, 1f);			
		}
	}
	
	IEnumerator preencheOponente()
	{
		string facebook;
		// A missing or empty Facebook id is sent as "0", and completaMP treats "0" as meaning no
		// photo.
		if( PlayerPrefs.HasKey("IdFace") && PlayerPrefs.GetString("IdFace") != string.Empty )
		{
			facebook = PlayerPrefs.GetString("IdFace");
		}
		else
		{
			facebook = "0";
		}
		
		string facebookBaixista;
		if( PlayerPrefs.HasKey("baixistasFacebook") )
		{
			facebookBaixista = PlayerPrefs.GetString("baixistasFacebook");
		}
		else
		{
			facebookBaixista = "0";
		}
		
		string facebookBaterista;
		if( PlayerPrefs.HasKey("bateristasFacebook") )
		{
			facebookBaterista = PlayerPrefs.GetString("bateristasFacebook");
		}
		else
		{
			facebookBaterista = "0";
		}
		
		// Random.Range on integers excludes the maximum, so the id is between 0 and 99999 and the
		// song below is between 1 and 17.
		idme = UnityEngine.Random.Range(0, 100000);
		GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>().idME = idme.ToString();
		
		// A missing or empty name is sent as "Unknown". A missing vocalist is sent as "VAZIO",
		// which completaMP also treats as no vocalist.
		if( PlayerPrefs.GetString("nomeGC") == string.Empty || !PlayerPrefs.HasKey("nomeGC") )
			PlayerPrefs.SetString("nomeGC", "Unknown");
		
		if( PlayerPrefs.GetString("vocaisEmUso") == string.Empty || !PlayerPrefs.HasKey("vocaisEmUso") )
			PlayerPrefs.SetString("vocaisEmUso", "VAZIO");
		
		int sorteio = UnityEngine.Random.Range(1, 18);
		GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>().musica = sorteio.ToString();
		
		// Nineteen fields joined by "*|/", starting with character, name and band and ending with
		// version, id, rank label and song. Guitar keys are indexed by guitarraEmUso: a value of 3
		// reads nomeGuitarra3, corGuitarra3 and adesivoGuitarra3. Any reader must split on the
		// same separator and keep this field order.
		string texto = PlayerPrefs.GetString("personagemJogador") +"*|/"+ PlayerPrefs.GetString("nomeGC") +"*|/"+ PlayerPrefs.GetString("nomeBanda")
		+"*|/"+ PlayerPrefs.GetString("vocaisEmUso").ToUpper()+"*|/"+PlayerPrefs.GetString("baixistasEmUso").ToUpper()+"*|/"+ PlayerPrefs.GetString("bateristasEmUso").ToUpper()
			+"*|/"+PlayerPrefs.GetString("nomeGuitarra" + PlayerPrefs.GetInt("guitarraEmUso").ToString() )+"*|/"+
			PlayerPrefs.GetString("corGuitarra" + PlayerPrefs.GetInt("guitarraEmUso").ToString() ) +"*|/"+
			PlayerPrefs.GetString("adesivoGuitarra" + PlayerPrefs.GetInt("guitarraEmUso").ToString() ) + "*|/" +
			objPontos.pontosTotais.ToString() + "*|/" + CryptoPlayerPrefs.GetInt("fans", 0).ToString() + "*|/" +
			facebook + "*|/" + facebookBaixista + "*|/" + facebookBaterista + "*|/" + GameObject.Find("Main Camera").GetComponent<telaMultiplayerNovo>().meuRank + "*|/" +
			PlayerPrefs.GetInt("versao").ToString() + "*|/" + idme.ToString() + "*|/" 
			+ GameObject.Find("Rank").GetComponent<UILabel>().text + "*|/" + sorteio.ToString();	
		
		yield return new WaitForSeconds(0.1f);
		
		// The message is encoded as UTF-8 and sent reliably to everyone in the room.
		GPGMultiplayer.sendReliableRealtimeMessageToAll( System.Text.Encoding.UTF8.GetBytes(texto) );
	}		
	
	/// <summary>
	/// Match-start countdown. With tempo at 5, the fifth tick reaches 0, takes one point of
	/// estamina and loads the GuitarUnity scene.
	/// </summary>
	void iniciaPartida()
	{
		tempo--;
		GameObject.Find("Tempo").GetComponent<UILabel>().text = tempo.ToString();
		
		if( tempo <= 0 )
		{
			CancelInvoke("iniciaPartida");
			PlayerPrefs.SetInt("estamina", PlayerPrefs.GetInt("estamina")-1);
			Application.LoadLevel("GuitarUnity");			
		}
	}

	public void completaMP()
	{
		oponente = GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>();

		// Int32.Parse throws if versaoOP is not an integer. A newer opponent opens the update
		// prompt; an older one makes this player leave and search again.
		if( Int32.Parse(oponente.versaoOP) > PlayerPrefs.GetInt("versao") )
		{
			AbrePrompt();
		}
		else if( Int32.Parse(oponente.versaoOP) < PlayerPrefs.GetInt("versao") )
		{
			GPGMultiplayer.leaveRoom();
			tempo = 60;
			GameObject.Find("Tempo").GetComponent<UILabel>().text = "60";
			
			// Removing the handler before adding it keeps exactly one subscription, so a room
			// connection does not run onRoomConnectedEvent twice.
			GPGMultiplayerManager.onRoomConnectedEvent -= onRoomConnectedEvent;
			GPGMultiplayerManager.onRoomConnectedEvent += onRoomConnectedEvent;
			GPGMultiplayer.createRoomProgrammatically(1, 1, 0, 1);	
			InvokeRepeating("cronometro", 1, 1);

		}
		else
		{
			// Everything from here to the end of the method runs only when both versions are
			// equal.
			InvokeRepeating("iniciaPartida", 1, 1);
		
		if( oponente.facebookOP != "0" )
		{
			
			GameObject.Find("MeuPersonagemOP").GetComponent<UISprite>().enabled = false;
			
			string foto = "https://graph.facebook.com/v2.0/" + oponente.facebookOP + "/picture?width=164&height=164";
			if( www != null )
				www.Dispose();
			www = new WWW(foto);
			
			StartCoroutine(CarregaFotoFace());
			
		}else{
			GameObject.Find("MeuPersonagemOP").GetComponent<UISprite>().spriteName = oponente.personagemOP;
			
			
			GameObject.Find("MascaraFotoOP").GetComponent<UITexture>().enabled = false;
			GameObject.Find("MeuPersonagemFaceOP").GetComponent<UITexture>().enabled = false;
			
		}
		
		if( oponente.vocalOP != string.Empty && oponente.vocalOP != "VAZIO" )
		{
			GameObject.Find("VocalOP").GetComponent<UISprite>().spriteName = oponente.vocalOP;
		}
		else
		{
			GameObject.Find("VocalOP").GetComponent<UISprite>().spriteName = "VAZIO";
		}
		
		// A band member's Facebook photo is fetched only while a Facebook session is valid. With
		// an id but no session, that member's sprite is left unchanged.
		if( oponente.facebookBaixistaOP != "0" )
		{
			bool isFB = FacebookCombo.isSessionValid();
			
			if( isFB )
			{
				GameObject.Find("BaixistaOP").GetComponent<UISprite>().enabled = false;
				
				StartCoroutine( Facebook.instance.fetchImageAtUrl( "https://graph.facebook.com/v2.0/" + oponente.facebookBaixistaOP + 
				"/picture?width=200&height=200", ( tex ) => GameObject.Find("MeuBaixistaFaceOP").GetComponent<UITexture>().material.mainTexture = tex ) );				
			}
		}else
		{
			GameObject.Find("BaixistaOP").GetComponent<UISprite>().spriteName = oponente.baixistaOP;
			
			GameObject.Find("MascaraFotoBaixistaOP").GetComponent<UITexture>().enabled = false;
			GameObject.Find("MeuBaixistaFaceOP").GetComponent<UITexture>().enabled = false;		
		}
		
		if( oponente.facebookBateristaOP != "0" )
		{
			bool isFB = FacebookCombo.isSessionValid();
			
			if( isFB )
			{
				GameObject.Find("BateristaOP").GetComponent<UISprite>().enabled = false;
				
				StartCoroutine( Facebook.instance.fetchImageAtUrl( "https://graph.facebook.com/v2.0/" + oponente.facebookBateristaOP + 
				"/picture?width=200&height=200", ( tex ) => GameObject.Find("MeuBateristaFaceOP").GetComponent<UITexture>().material.mainTexture = tex ) );				
			}
		}else
		{
			GameObject.Find("BateristaOP").GetComponent<UISprite>().spriteName = oponente.bateristaOP;
			
			GameObject.Find("MascaraFotoBateristaOP").GetComponent<UITexture>().enabled = false;
			GameObject.Find("MeuBateristaFaceOP").GetComponent<UITexture>().enabled = false;		
		}
		
		GameObject.Find("NomeGCOP").GetComponent<UILabel>().text = oponente.nomeGCOP;		
		
		GameObject.Find("RankOP").GetComponent<UILabel>().text = oponente.rankOP;
		
		GameObject.Find("NomeBandaOP").GetComponent<UILabel>().text = oponente.nomeBandaOP;
		
		GameObject.Find("PontosTotaisOP").GetComponent<UILabel>().text = textoPontos + oponente.pontosOP;
		
		GameObject.Find("FansTotaisOP").GetComponent<UILabel>().text = textoFans + oponente.fansOP;
		
		GameObject.Find("MeusDadosOP").GetComponent<UILabel>().text = GameObject.Find("PontosTotaisOP").GetComponent<UILabel>().text + " - " + 
			GameObject.Find("FansTotaisOP").GetComponent<UILabel>().text + " - RANK: " + GameObject.Find("RankOP").GetComponent<UILabel>().text;
		
		GameObject.Find("PanelOponente").transform.localScale = new Vector3(1f, 1f, 1f);

		GameObject.Find("AberturaParticulasOP").particleEmitter.emit = true;
		
		qualAtual = oponente.guitarraOP;
		
		// The prefab is loaded as "Guitarras/" followed by the guitar name and "PF". It starts at
		// 0.001 scale and is tweened to 2000 over one second at the end of this method.
		guitarra = (GameObject) Instantiate( Resources.Load("Guitarras/" + qualAtual + "PF") );
		guitarra.name = qualAtual + "MiniaturaOP";
		guitarra.transform.parent = GameObject.Find("GuitarraMiniaturaOP").transform;		
		guitarra.transform.localPosition = new Vector3(0, -90, -20);
		guitarra.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);	
		guitarra.transform.eulerAngles = new Vector3(0, 180, 180);	
		
		guita = guitarra.GetComponent<variaveisGuitarras>();
		
		guitarra.layer = LayerMask.NameToLayer("NGUI");
		
		guitarra.GetComponent<giraGuitarras>().enabled = false;
		guitarra.AddComponent("giraMiniatura");
		
		// Iterating a Transform visits only its direct children, so deeper descendants keep their
		// original layer.
		foreach(Transform peca in guitarra.transform)
		{
			peca.gameObject.layer = LayerMask.NameToLayer("NGUI");
			
			if( peca.name == "base" )
			{
				peca.name = "baseMiniaturaOP";
				
				if( !guita.custom )
				{
					// Skips a five-character prefix and splits on commas. For "RGBA(0.5, 0.2, 0.1,
					// 1.000)" the parts become "0.5", " 0.2", " 0.1" and " 1.000)". Only the first
					// three are parsed, with the invariant culture, and alpha is fixed at 1.
					string[] quebraCor = oponente.corOP.Substring(5).Split(',');				
					peca.renderer.material.color = new Color( float.Parse(quebraCor[0], CultureInfo.InvariantCulture), float.Parse(quebraCor[1], CultureInfo.InvariantCulture), float.Parse(quebraCor[2], CultureInfo.InvariantCulture), 1f );	
					
					corTemp = peca.renderer.material.color;
				}
				
			}	
			
			if( peca.name == "adesivo")
			{
				peca.name = "adesivoMiniaturaOP";
				
				if( oponente.adesivoOP != string.Empty)
				{
					peca.renderer.material.mainTexture = Resources.Load("Adesivos/" + oponente.adesivoOP) as Texture;
				}else
				{
					// With no sticker, the sticker colour is set fully transparent.
					peca.renderer.material.SetColor("_Color", new Color( 0f, 0f, 0f, 0f ) );
				}
			}
			
		}
		
		if( !guita.custom )
		{
			// Color.ToString rounds to three decimals, so a base colour that rounds to one of
			// these exact strings gets the matching base texture. Any other colour keeps the
			// prefab's texture.
			if( corTemp.ToString() == "RGBA(0.984, 0.545, 0.004, 1.000)" ||
			   corTemp.ToString() == "RGBA(0.914, 0.529, 0.180, 1.000)")
			{
				GameObject.Find("baseMiniaturaOP").renderer.material.mainTexture = Resources.Load("Textures/EpiphoneGibsonBaseSun") as Texture;	
			}
			else if( corTemp.ToString() == "RGBA(0.761, 0.561, 0.161, 1.000)" ||
			   corTemp.ToString() == "RGBA(0.761, 0.565, 0.173, 1.000)")
			{
				GameObject.Find("baseMiniaturaOP").renderer.material.mainTexture = Resources.Load("Textures/FenderJaguarJazzmasterBaseSun") as Texture;	
			}
			else if( corTemp.ToString() == "RGBA(0.965, 0.624, 0.110, 1.000)")
			{
				GameObject.Find("baseMiniaturaOP").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSun") as Texture;	
			}
			else if( corTemp.ToString() == "RGBA(0.063, 0.353, 0.647, 1.000)")
			{
				GameObject.Find("baseMiniaturaOP").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSunAzul") as Texture;	
			}
		}
		
		iTween.ScaleTo(guitarra, iTween.Hash("scale",new Vector3(2000, 2000, 2000), "time",1));	
		}
	}
	
	IEnumerator CarregaFotoFace()
	{
		// Waits for the download to finish before its texture is read.
		yield return www;
		
		GameObject.Find("MeuPersonagemFaceOP").GetComponent<UITexture>().mainTexture = www.texture;
	}
	
	void AbrePrompt()
	{
		// Any existing prompt is destroyed first, so repeated version mismatches do not stack
		// prompts.
		if( GameObject.Find("PromptPadrao") )
			Destroy( GameObject.Find("PromptPadrao") );
		
		GameObject prompt = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
		prompt.name = "PromptPadrao";		
		prompt.transform.parent = GameObject.Find("Camera").transform;		
		prompt.transform.localPosition = new Vector3(0, 0, -300f);
		prompt.transform.localScale = new Vector3(1f, 1f, 1f);
		
		// carregaPrompt finds PromptBox by name, so it must run after the prompt has been
		// instantiated. The box then grows from zero to full size in 0.5 seconds.
		carregaPrompt();
		
		GameObject.Find("PromptBox").transform.localScale = new Vector3(0f, 0f, 0f);
		iTween.ScaleTo(GameObject.Find("PromptBox"),iTween.Hash("scale",new Vector3(1f, 1f, 1f), "time",0.5f, "easetype", "easeOutBack"));		
	}
	
	void carregaPrompt()
	{
		// Puts the AtualizaJogo content inside PromptBox at its origin and at unit scale.
		GameObject prefab = Resources.Load("UI/AtualizaJogo") as GameObject;
		GameObject atualizaJogo = Instantiate(prefab) as GameObject;
		atualizaJogo.transform.parent = GameObject.Find("PromptBox").transform;
		atualizaJogo.name = "AtualizaJogo";
		atualizaJogo.transform.localPosition = new Vector3(0, 0, 0);
		atualizaJogo.transform.localScale = new Vector3(1f, 1f, 1f);
	}
	
}

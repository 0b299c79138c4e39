/*
 * Runs the quick-match wait: Start opens a quick match, and cronometro counts tempo down each
 * second, showing the retry panel at zero. When completaMP reads the opponent's data from ObjMP,
 * it compares game versions. A newer opponent gets an update prompt, an older one leaves the
 * search countdown running, and an equal one switches the timer to iniciaPartida and fills the
 * opponent panel with portraits, names, scores and a guitar miniature. iniciaPartida keeps
 * counting the same tempo, and at zero it spends one stamina and loads GuitarUnity.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Globalization;
public class verificaMP : MonoBehaviour {
	public variaveisMP oponente;
	public somaPontos objPontos;
	public GameObject guitarra;
	public string qualAtual;
	public Color corTemp;
	public variaveisGuitarras guita;
	/// <summary>
	/// Seconds left, shared by cronometro and iniciaPartida. Neither resets it, so the match-start
	/// wait reuses whatever the search left: a match found at 45 means 45 more seconds.
	/// </summary>
	public int tempo=60;
	private WWW www;
	private string posicao;
	// Use this for initialization
	void Start () {
		objPontos=GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		// The countdown starts one second after Start and repeats every second.
		Prime31.GPGMultiplayer.startQuickMatch(2,2,0L,1);
		InvokeRepeating("cronometro", 1, 1);
	}
	private void cronometro()
	{
		tempo-=1;
		GameObject.Find("Tempo").GetComponent<UILabel>().text=tempo.ToString();
		// At zero the repeat is cancelled so the retry panel is shown once; the .001 scale hides
		// the searching panel.
		if(tempo<=0)
		{
			CancelInvoke("cronometro");
			GameObject.Find("PanelProcurando").transform.localScale = new Vector3(.001f,.001f,1);
			GameObject.Find("PanelTentar").transform.localScale = new Vector3(1,1,1);
		}
	}
	private void preencheOponente(){
		String idFace;
		if(!PlayerPrefs.HasKey("IdFace")){
			idFace="0";
		}else{
			idFace=PlayerPrefs.GetString("IdFace");
		}
		String baixistaFace;
		if(!PlayerPrefs.HasKey("baixistasFacebook")){
			baixistaFace="0";
		}else{
			baixistaFace=PlayerPrefs.GetString("baixistasFacebook");
		}
		String bateristaFace;
		if(!PlayerPrefs.HasKey("bateristasFacebook")){
			bateristaFace="0";
		}else{
			bateristaFace=PlayerPrefs.GetString("bateristasFacebook");
		}
		// Packs the local player's profile into one string with "*|/" between fields. Missing
		// Facebook ids become "0", the same marker completaMP checks for on the opponent's fields.
		string dados=PlayerPrefs.GetString("personagemJogador")+"*|/"+PlayerPrefs.GetString("nomeGC")+"*|/"+PlayerPrefs.GetString("nomeBanda")+"*|/"+PlayerPrefs.GetString("vocaisEmUso").ToUpper()+"*|/"+PlayerPrefs.GetString("baixistasEmUso").ToUpper()+"*|/"+PlayerPrefs.GetString("bateristasEmUso").ToUpper()+"*|/"+PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))+"*|/"+PlayerPrefs.GetString("corGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))+"*|/"+PlayerPrefs.GetString("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))+"*|/"+objPontos.pontosTotais.ToString()+"*|/"+CryptoPlayerPrefs.GetInt("fans",0).ToString()+"*|/"+idFace+"*|/"+baixistaFace+"*|/"+bateristaFace+"*|/"+GameObject.Find("Main Camera").GetComponent<telaMultiplayer>().meuRank+"*|/"+PlayerPrefs.GetInt("versao");
	}
	private void iniciaPartida(){
		tempo-=1;
		GameObject.Find("Tempo").GetComponent<UILabel>().text=tempo.ToString();
		if(tempo<=0)
		{
			CancelInvoke("iniciaPartida");
			// Stamina is spent only when the countdown reaches zero, right before the gameplay
			// scene loads.
			PlayerPrefs.SetInt("estamina",(PlayerPrefs.GetInt("estamina")-1));
			Application.LoadLevel("GuitarUnity");
		}
	}
	public void completaMP(){
		oponente=GameObject.Find("ObjMP").GetComponent<variaveisMP>();
		// int.Parse throws a FormatException if versaoOP is not numeric, before any branch runs.
		if(int.Parse(oponente.versaoOP)>PlayerPrefs.GetInt("versao")){
			AbrePrompt();
		}else if(int.Parse(oponente.versaoOP)<PlayerPrefs.GetInt("versao")){
			// Cancelling first keeps a second repeating cronometro from stacking on the running
			// one, which would make it tick twice a second.
			CancelInvoke("cronometro");
			InvokeRepeating("cronometro", 1, 1);
		}else{
			// The search timer stops and the same tempo now drives iniciaPartida.
			CancelInvoke("cronometro");
			InvokeRepeating("iniciaPartida", 1, 1);
			if(oponente.facebookOP!="0"){
				GameObject.Find("MeuPersonagemOP").GetComponent<UISprite>().enabled=false;
				// Facebook Graph picture request. CarregaFotoFace fills the portrait once it
				// downloads, while the character sprite stays hidden.
				string picURL="https://graph.facebook.com/v2.0/"+oponente.facebookOP+"/picture?width=164&height=164";
				www=new WWW(picURL);
				StartCoroutine(CarregaFotoFace());
			}else{
				GameObject.Find("MeuPersonagemOP").GetComponent<UISprite>().spriteName=oponente.personagemOP;
				GameObject.Find("MascaraFotoOP").GetComponent<UITexture>().enabled=false;
				GameObject.Find("MeuPersonagemFaceOP").GetComponent<UITexture>().enabled=false;
			}
			if(oponente.vocalOP != string.Empty)
			{
				GameObject.Find("VocalOP").GetComponent<UISprite>().spriteName=oponente.vocalOP;
				GameObject.Find("NaoTemOP").GetComponent<UILabel>().enabled = false;
			}
			else
			{
				GameObject.Find("VocalOP").GetComponent<UISprite>().spriteName = "VAZIO";
			}
			if(oponente.facebookBaixistaOP != "0"){
				bool isLoggedIn = Prime31.FacebookCombo.isSessionValid();
				// With no valid session, nothing here changes the bassist slot, so it keeps
				// whatever sprite it already had.
				if(isLoggedIn){
					GameObject.Find("BaixistaOP").GetComponent<UISprite>().enabled=false;
	  				StartCoroutine(Prime31.Facebook.instance.fetchImageAtUrl("https://graph.facebook.com/v2.0/"+oponente.facebookBaixistaOP+"/picture?width=84&height=84",(tex) => {
	  					GameObject.Find("MeuBaixistaFaceOP").GetComponent<UITexture>().material.mainTexture = tex;
	  				}));
	  			}
			}else{
				GameObject.Find("BaixistaOP").GetComponent<UISprite>().spriteName=oponente.baixistaOP;
				GameObject.Find("MascaraFotoBaixistaOP").GetComponent<UITexture>().enabled=false;
				GameObject.Find("MeuBaixistaFaceOP").GetComponent<UITexture>().enabled=false;
			}
			if(oponente.facebookBateristaOP != "0"){
				bool isLoggedIn = Prime31.FacebookCombo.isSessionValid();
				if(isLoggedIn){
					GameObject.Find("BateristaOP").GetComponent<UISprite>().enabled=false;
	  				StartCoroutine(Prime31.Facebook.instance.fetchImageAtUrl("https://graph.facebook.com/v2.0/"+oponente.facebookBateristaOP+"/picture?width=84&height=84",(tex) => {
	  					GameObject.Find("MeuBateristaFaceOP").GetComponent<UITexture>().material.mainTexture = tex;
	  				}));
	  			}
			}else{
				GameObject.Find("BateristaOP").GetComponent<UISprite>().spriteName=oponente.bateristaOP;
				GameObject.Find("MascaraFotoBateristaOP").GetComponent<UITexture>().enabled=false;
				GameObject.Find("MeuBateristaFaceOP").GetComponent<UITexture>().enabled=false;
			}
			GameObject.Find("NomeGCOP").GetComponent<UILabel>().text=oponente.nomeGCOP;
			GameObject.Find("NomeBandaOP").GetComponent<UILabel>().text=oponente.nomeBandaOP;
			// These two labels append to their existing text, so any text already in the label
			// stays in front of the value.
			GameObject.Find("PontosTotaisOP").GetComponent<UILabel>().text+=oponente.pontosOP;

			GameObject.Find("FansTotaisOP").GetComponent<UILabel>().text+=oponente.fansOP;
			GameObject.Find("PanelOponente").transform.localScale=new Vector3(1,1,1);
			GameObject.Find("AberturaParticulasOP").particleEmitter.emit=true;

			qualAtual = oponente.guitarraOP;
			// Loads the prefab named by the guitar plus "PF" from Resources; a name with no
			// matching prefab makes Instantiate fail.
			guitarra =(GameObject)Instantiate(Resources.Load("Guitarras/"+qualAtual+"PF"));
			guitarra.name=qualAtual+"MiniaturaOP";
			guitarra.transform.parent=GameObject.Find("GuitarraMiniaturaOP").transform;
			guitarra.transform.localPosition=new Vector3(0,-90,-20);
			// Starts at zero scale so the closing iTween can grow it to full size over one second.
			guitarra.transform.localScale=new Vector3(0,0,0);
			guitarra.transform.eulerAngles=new Vector3(0,180,180);
			guita =	guitarra.GetComponent<variaveisGuitarras>();
			guitarra.layer= LayerMask.NameToLayer("NGUI");
			guitarra.GetComponent<giraGuitarras>().enabled = false;	
			guitarra.AddComponent("giraMiniatura");
			// Only direct children are visited, so deeper descendants keep their layer and name.
			foreach (Transform child in guitarra.transform){
				child.gameObject.layer= LayerMask.NameToLayer("NGUI");
				if(child.name=="base"){
					// Renamed so the texture lookup after the loop can find this base through
					// GameObject.Find.
					child.name = "baseMiniaturaOP";
					if(!guita.custom){
						// Drops the first five characters and splits on commas. For example,
						// "RGBA(0.5, 0.2, 0.1, 1.000)" gives "0.5", " 0.2", " 0.1", which are
						// parsed with the invariant culture so the dot is the decimal separator.
						string[] cores = oponente.corOP.Substring(5).Split(','); //Separação: Divisão da String(5)
						child.renderer.material.color=new Color(float.Parse(cores[0], CultureInfo.InvariantCulture),float.Parse(cores[1], CultureInfo.InvariantCulture),float.Parse(cores[2], CultureInfo.InvariantCulture),1);
						// Kept in a field for the texture choice after the loop; if no base child
						// exists, it holds an earlier value.
						corTemp = child.renderer.material.color;
					}
				}
				if(child.name=="adesivo"){
					child.name = "adesivoMiniaturaOP";
					if(oponente.adesivoOP != string.Empty)
					{
						child.renderer.material.mainTexture = Resources.Load("Adesivos/"+oponente.adesivoOP)as Texture;  
					}
					else
					{
						// With no sticker, the sticker material colour is made fully transparent.
						child.renderer.material.SetColor("_Color", new Color(0,0,0,0));
					}
				}
			}
			// Custom guitars keep their prefab material. Otherwise the base colour's ToString
			// text, which Color formats to three decimals, picks a base texture, and an unlisted
			// colour keeps the plain colour.
			if(!guita.custom){
				if(corTemp.ToString() == "RGBA(0.984, 0.545, 0.004, 1.000)" || corTemp.ToString() == "RGBA(0.914, 0.529, 0.180, 1.000)" ){
					GameObject.Find("baseMiniaturaOP").renderer.material.mainTexture = Resources.Load("Textures/EpiphoneGibsonBaseSun") as Texture;
				}else if(corTemp.ToString() == "RGBA(0.761, 0.561, 0.161, 1.000)" || corTemp.ToString() == "RGBA(0.761, 0.565, 0.173, 1.000)" ){
					GameObject.Find("baseMiniaturaOP").renderer.material.mainTexture = Resources.Load("Textures/FenderJaguarJazzmasterBaseSun") as Texture;
				}else if(corTemp.ToString() == "RGBA(0.965, 0.624, 0.110, 1.000)" ){
					GameObject.Find("baseMiniaturaOP").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSun") as Texture;
				}else if(corTemp.ToString() == "RGBA(0.063, 0.353, 0.647, 1.000)"){
					GameObject.Find("baseMiniaturaOP").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSunAzul") as Texture;
				}
			}
			iTween.ScaleTo(guitarra,iTween.Hash("scale",new Vector3(2000,2000,2000),"time",1));
		}
	}

   private IEnumerator CarregaFotoFace() {
       // Waits for the download in www to finish before reading its texture.
       yield return www;
       GameObject.Find("MeuPersonagemFaceOP").GetComponent<UITexture>().mainTexture=www.texture;
   }

	private void AbrePrompt(){
		// Removes any existing prompt first so GameObject.Find below returns the new one.
		if(GameObject.Find("PromptPadrao")){
			DestroyImmediate(GameObject.Find("PromptPadrao"));
		}
		GameObject prompt;
		prompt =(GameObject)Instantiate(Resources.Load ("UI/PromptPadrao"));
		prompt.name = "PromptPadrao";
		prompt.transform.parent = GameObject.Find("Camera").transform;
		prompt.transform.localPosition = new Vector3(0,0,-300);
		prompt.transform.localScale = new Vector3(1,1,1);
		// This must run after instantiation, since it parents the AtualizaJogo content under
		// PromptBox, located by name.
		carregaPrompt();
		GameObject.Find("PromptBox").transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(GameObject.Find("PromptBox"),iTween.Hash("scale",new Vector3(1,1,1),"time",0.5f,"easetype","easeOutBack"));
	}


	private void carregaPrompt(){
		GameObject prefab = (GameObject)Resources.Load("UI/AtualizaJogo");
		GameObject go = (GameObject)Instantiate(prefab);
		go.transform.parent = GameObject.Find("PromptBox").transform;
		go.name = "AtualizaJogo";
		go.transform.localPosition = new Vector3(0,0,0);
		go.transform.localScale = new Vector3(1,1,1);
	}
}

/*
 * Runs the victory screen after a won match. Start adds the match's money, fans and level to saved
 * progress at once, then fills the labels and puts a miniature of the equipped guitar in the
 * scene. The mostraPontos coroutine then moves the phase counter forward, adds to the stats, may
 * show a story panel, posts the fan total to Facebook and Play Game Services, and sets controle so
 * that Update starts counting the totals up. The panel animation then calls Objetivos, which
 * lights up to three stars from the hit percentage. pegaScores handles the Facebook replies and
 * fills up to four friend slots.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Prime31;

public class telaVenceu : MonoBehaviour {
	
	/// <summary>
	/// Shared points object from the match, looked up by name in Start; it carries the earnings,
	/// hit counts, phase name and flags read across this class.
	/// </summary>
	public somaPontos objPontos;
	
	/// <summary>
	/// Hit percentage rounded up, set in Start and read by Objetivos to pick the stars.
	/// </summary>
	private float porcentagem;
	
	private GameObject guitarra;
	/// <summary>
	/// Saved name of the equipped guitar, used to build the prefab path.
	/// </summary>
	private string qualAtual;
	/// <summary>
	/// Base colour given to the miniature; stays at its default when the guitar is custom, so then
	/// none of the texture checks in Start match.
	/// </summary>
	private Color corTemp;
	private variaveisGuitarras guita;
	
	/// <summary>
	/// Set to 1 near the end of mostraPontos; until then Update does not run the count-up.
	/// </summary>
	private int controle = 0;
	
	/// <summary>
	/// New saved money balance after this match.
	/// </summary>
	private int dinheiroTotal;
	/// <summary>
	/// Money value shown on screen; it starts at the old balance and counts up toward
	/// dinheiroTotal.
	/// </summary>
	private int contagem;
	
	/// <summary>
	/// New saved fan total, also posted to the leaderboards.
	/// </summary>
	private int fansTotal;
	/// <summary>
	/// Fan value shown on screen, counting up toward fansTotal.
	/// </summary>
	private int contagemFans;
	
	/// <summary>
	/// Opponent data, present only when an ObjMP object exists; its pontosOP string sets the
	/// rewards in that case.
	/// </summary>
	public variaveisMPNovo oponente;
	
	private AudioClip audioClip;
	private carregaXML xmlScript;
	
	/// <summary>
	/// Story panel to show: 1 to 5 for the story phases, 0 for none.
	/// </summary>
	private int qualHistoria = 0;
	/// <summary>
	/// Phase counter read before it is moved forward, used in the XML key of the story text.
	/// </summary>
	private int qualFaseHistoria;
	
	void Start() {
		
		// Moves the tutorial from step 7 to step 8; other steps are left as they are.
		if (PlayerPrefs.GetInt("tutorial") == 7) {
			
			PlayerPrefs.SetInt("tutorial", 8);
			
		}
		
		for(int i = 1; i <= 4; i++) {
			// Hides the friend slots with a tiny scale; pegaScores scales them back up only for
			// the entries it receives.
			GameObject.Find("FaceContainer"+i).transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
		}
		
		// Frees unused assets and collects garbage before the guitar and sounds are loaded.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		AudioSource audioSource = GameObject.Find("ObjMusica").GetComponent<AudioSource>();
		audioSource.clip = Resources.Load("Audio/Tema1") as AudioClip;
		audioSource.audio.Play();
		
		// Fades the music to half volume over one second.
		iTween.AudioTo(GameObject.Find("ObjMusica"), iTween.Hash("audiosource", audioSource, "volume", 0.5f, "time",1));
		
		//Soma dos pontos
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		objPontos.mostraAds = 1;
		
		//Cor do nivel

		GameObject.Find("CorNivel").GetComponent<UISprite>().color = objPontos.corFase;
		
		GameObject.Find("LinhaPT").GetComponent<UISprite>().color = new Color(1,0.8f,0.0f,1);
		
		//Total dinheiro
		
		if (GameObject.Find("ObjMP")) {
			oponente = GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>();
			// Worked example with pontosOP "1200": 1200/12 gives 100, the bonus is 100*0.005 =
			// 0.5, and Ceil of 100.5 gives 101 added to the old balance. The same formula is
			// repeated on the labels below and when saving.
			dinheiroTotal = PlayerPrefs.GetInt("dinheiro") + (int)Mathf.Ceil((int)Mathf.Ceil((int.Parse(oponente.pontosOP))/12f) + (int)Mathf.Ceil((int.Parse(oponente.pontosOP))/12f) * 0.005f);
			// The counter starts at the old balance so that the count-up shows only the gain.
			contagem = PlayerPrefs.GetInt("dinheiro");
			
			// Multiplayer fans are the opponent points over 35, rounded up; 1200 gives 35.
			fansTotal = CryptoPlayerPrefs.GetInt("fans",0) + (int)Mathf.Ceil((int.Parse(oponente.pontosOP))/35f);
			// In multiplayer the fan stats are updated here; in single player that is done later
			// in mostraPontos.
			PlayerPrefs.SetInt("statsFans", PlayerPrefs.GetInt("statsFans") + (int)Mathf.Ceil((int.Parse(oponente.pontosOP))/35f));
			contagemFans = CryptoPlayerPrefs.GetInt("fans",0);
			
			// A multiplayer win always adds 15 to the level.
			PlayerPrefs.SetInt("nivel", PlayerPrefs.GetInt("nivel") + 15);
			
			GameObject.Find("DinheiroValor").GetComponent<UILabel>().text = ((int)Mathf.Ceil((int.Parse(oponente.pontosOP))/12f)).ToString();
			// Bonus label alone: Ceil(100*0.005) shows 1 for the 1200 example.
			GameObject.Find("BonusValor").GetComponent<UILabel>().text = Mathf.Ceil((int)Mathf.Ceil((int.Parse(oponente.pontosOP))/12f) * 0.005f).ToString();
			
			// The money is saved at once; the count-up later only animates the label.
			PlayerPrefs.SetInt("dinheiro", PlayerPrefs.GetInt("dinheiro") + (int)Mathf.Ceil((int)Mathf.Ceil((int.Parse(oponente.pontosOP))/12f) + (int)Mathf.Ceil((int.Parse(oponente.pontosOP))/12f) * 0.005f));
			
			GameObject.Find("Total").GetComponent<UILabel>().text = contagem.ToString();
			
			GameObject.Find("Fans").GetComponent<UILabel>().text = ((int)Mathf.Ceil((int.Parse(oponente.pontosOP))/35f)).ToString();
			
			CryptoPlayerPrefs.SetInt("fans", fansTotal);
			GameObject.Find("TotalFans").GetComponent<UILabel>().text = contagemFans.ToString();
		} else {
			// Single player earnings: match money plus 0.5% of the score, rounded up. With
			// dinheiro 80 and pontuacao 3000 that gives Ceil(80 + 15) = 95.
			dinheiroTotal = PlayerPrefs.GetInt("dinheiro") + (int)Mathf.Ceil(objPontos.dinheiro + objPontos.pontuacao * 0.005f);
			contagem = PlayerPrefs.GetInt("dinheiro");
			
			fansTotal = CryptoPlayerPrefs.GetInt("fans",0) + objPontos.fans;
			contagemFans = CryptoPlayerPrefs.GetInt("fans",0);
			
			// Adds the match's level gain to the saved level.
			PlayerPrefs.SetInt("nivel", PlayerPrefs.GetInt("nivel") + objPontos.level);
			
			
			GameObject.Find("DinheiroValor").GetComponent<UILabel>().text = objPontos.dinheiro.ToString();
			GameObject.Find("BonusValor").GetComponent<UILabel>().text = Mathf.Ceil(objPontos.pontuacao*0.005f).ToString();
			
			
			PlayerPrefs.SetInt("dinheiro", PlayerPrefs.GetInt("dinheiro") + (int)Mathf.Ceil(objPontos.dinheiro + objPontos.pontuacao * 0.005f));
			
			GameObject.Find("Total").GetComponent<UILabel>().text = contagem.ToString();
			
			GameObject.Find("Fans").GetComponent<UILabel>().text = objPontos.fans.ToString();
			
			CryptoPlayerPrefs.SetInt("fans", fansTotal);
			GameObject.Find("TotalFans").GetComponent<UILabel>().text = contagemFans.ToString();
		}
		
		
		
		//verifica objetivos
		porcentagem = Mathf.Ceil(objPontos.acertos * 100f / objPontos.possivel);
		
		// All three stars start grey; Objetivos turns the earned ones white.
		GameObject.Find("Objetivo1").GetComponent<UISprite>().color = new Color(0.4f,0.4f,0.4f);
		GameObject.Find("Objetivo2").GetComponent<UISprite>().color = new Color(0.4f,0.4f,0.4f);
		GameObject.Find("Objetivo3").GetComponent<UISprite>().color = new Color(0.4f,0.4f,0.4f);
		
		
		
		objPontos.derrotas = 0;
		
		// A miniature is built only when a guitar is owned and one is equipped (index not 0).
		if (PlayerPrefs.GetInt("quantidadeGuitarras") > 0 && PlayerPrefs.GetInt("guitarraEmUso") != 0) {
				// Normal path: rebuild the equipped guitar with its saved colour and sticker. When
				// specialretry is 1, the else branch shows a fixed prefab.
				if (objPontos.specialretry != 1) {
					qualAtual = PlayerPrefs.GetString("nomeGuitarra" + PlayerPrefs.GetInt("guitarraEmUso"));
					// The prefab path is the saved guitar name followed by "PF" under
					// Resources/Guitarras.
					guitarra = (GameObject)Instantiate(Resources.Load("Guitarras/"+qualAtual+"PF"));
				
					guitarra.name = qualAtual + "Miniatura";
				
					guitarra.transform.parent = GameObject.Find("Guitarra").transform;
					
					guitarra.transform.localPosition = new Vector3(-80,-80,-140);
				
					// The large scale and the NGUI layer make the model render inside the UI
					// camera's space.
					guitarra.transform.localScale = new Vector3(5300,5300,5300);
					
					guitarra.transform.eulerAngles = new Vector3(-15,120,-60);
					
					guita = guitarra.GetComponent<variaveisGuitarras>();
					
					guitarra.layer = LayerMask.NameToLayer("NGUI");
					
					// Replaces the usual rotation script with giraGuitarraLoading on this copy.
					guitarra.GetComponent<giraGuitarras>().enabled = false;
					guitarra.AddComponent("giraGuitarraLoading");
					
					
					// Sets the NGUI layer on each direct child as well, since the layer set on the
					// root does not pass to its children.
					foreach (Transform child in guitarra.transform) {
				
							child.gameObject.layer = LayerMask.NameToLayer("NGUI");
							
							if (child.name == "base") {
							child.name = "baseMiniatura";
							if (guita.custom == false) {
								// Substring(5) skips a five-character prefix and Split(',') gives
								// the channels. For a value shaped like Color.ToString,
								// "RGBA(0.500, 0.200, 0.100, 1.000)", the first three parts are
								// parsed as red, green and blue. Leading spaces are accepted, and
								// the fourth part with its ")" is never read.
								string[] corTemporaria = PlayerPrefs.GetString("corGuitarra" + PlayerPrefs.GetInt("guitarraEmUso")).Substring(5).Split(',');
								child.renderer.material.color = new Color(float.Parse(corTemporaria[0], CultureInfo.InvariantCulture), float.Parse(corTemporaria[1], CultureInfo.InvariantCulture), float.Parse(corTemporaria[2], CultureInfo.InvariantCulture), 1);
								// Kept so the colour can be matched against fixed values after the
								// loop.
								corTemp = child.renderer.material.color;
							}
							}
						
							if (child.name == "adesivo") {
								child.name = "adesivoMiniatura";
							// Loads the saved sticker texture if there is one; otherwise the
							// sticker is made fully transparent.
							if (PlayerPrefs.HasKey("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))) {
								child.renderer.material.mainTexture = Resources.Load("Adesivos/"+PlayerPrefs.GetString("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))) as Texture;
							} else {
								child.renderer.material.SetColor("_Color",new Color(0,0,0,0));
							}
							}
					
					}
					
					// Compares the colour's string form, which Color.ToString rounds to three
					// decimals, with fixed values, and gives a matching base its own texture. A
					// colour that matches none of them keeps the plain material.
					if (corTemp.ToString() == "RGBA(0.984, 0.545, 0.004, 1.000)" || corTemp.ToString() == "RGBA(0.914, 0.529, 0.180, 1.000)") {
						GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/EpiphoneGibsonBaseSun") as Texture;
					}
					else if (corTemp.ToString() == "RGBA(0.761, 0.561, 0.161, 1.000)" || corTemp.ToString() == "RGBA(0.761, 0.565, 0.173, 1.000)") {
						GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/FenderJaguarJazzmasterBaseSun") as Texture;
					}
					else if (corTemp.ToString() == "RGBA(0.965, 0.624, 0.110, 1.000)") {
						GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSun") as Texture;
					} else if (corTemp.ToString() == "RGBA(0.063, 0.353, 0.647, 1.000)") {
						GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSunAzul") as Texture;
					}
				} else {
					// Special retry path: removes any miniature left by name and shows
					// CustomRevengeXPF with no colour or sticker.
					string nomeAtual = PlayerPrefs.GetString("nomeGuitarra" + PlayerPrefs.GetInt("guitarraEmUso"));
					Destroy(GameObject.Find(nomeAtual + "Miniatura"));
					guitarra = (GameObject)Instantiate(Resources.Load("Guitarras/CustomRevengeXPF"));
				
					guitarra.name = "CustomRevengeXPF";
				
					guitarra.transform.parent = GameObject.Find("Guitarra").transform;
					
					guitarra.transform.localPosition = new Vector3(-80,-80,-140);
				
					guitarra.transform.localScale = new Vector3(5300,5300,5300);
					
					guitarra.transform.eulerAngles = new Vector3(-15,120,-60);
					
					guitarra.layer = LayerMask.NameToLayer("NGUI");
					
					guitarra.GetComponent<giraGuitarras>().enabled = false;
					guitarra.AddComponent("giraGuitarraLoading");
					
					
					foreach (Transform child in guitarra.transform) {
				
							child.gameObject.layer = LayerMask.NameToLayer("NGUI");
					
					}
				}
			}
		
		// Starts the timed sequence; the lines after this run before its first wait ends.
		StartCoroutine("mostraPontos");
		
		// The retry flag is cleared right after use, so only the next victory screen reads it as
		// 0.
		objPontos.specialretry = 0;
		
		objPontos.AtualizaPontos();
		
	}

	/// <summary>
	/// Timed victory sequence: phase progress, stats, optional story, leaderboard posts, panel
	/// swap, then starts the count-up.
	/// </summary>
	System.Collections.IEnumerator mostraPontos() {
		
		
		yield return new WaitForSeconds(1f);
		
		// Each phase shows its icon and "NAME count/cap", then adds one to the saved counter until
		// it reaches the cap. At the cap the counter is set to -1 and a flag is raised. For
		// example, smallGigs at 20 shows "SMALL GIGS 20/20", sets controleFases and controleFase
		// to 1, and saves -1.
		switch(objPontos.fase) {
			case "smallGigs":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONE11";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "SMALL GIGS " + PlayerPrefs.GetInt("smallGigs") + "/20";
				if (PlayerPrefs.GetInt("smallGigs") < 20) {
					PlayerPrefs.SetInt("smallGigs", PlayerPrefs.GetInt("smallGigs")+1);
				} else {
					objPontos.controleFases = 1;
					PlayerPrefs.SetInt("controleFase", 1);
					PlayerPrefs.SetInt("smallGigs", -1);
				}
			break;
			case "demoCD":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONE12";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "DEMO CD " + PlayerPrefs.GetInt("demoCD") + "/7";
				// Story phases also set qualHistoria and keep the counter from before the
				// increment for the story text key.
				qualHistoria = 1;
				qualFaseHistoria = PlayerPrefs.GetInt("demoCD");
				if (PlayerPrefs.GetInt("demoCD") < 7) {
					PlayerPrefs.SetInt("demoCD", PlayerPrefs.GetInt("demoCD")+1);
				} else {
					// Story phases at their cap raise controlePrompts and save a controleTier
					// number instead of controleFase.
					objPontos.controlePrompts = 1;
					PlayerPrefs.SetInt("controleTier", 1);
					PlayerPrefs.SetInt("demoCD", -1);
				}
			break;
			case "cityShows":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONE21";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "CITY CONCERTS " + PlayerPrefs.GetInt("cityShows") + "/20";
				if (PlayerPrefs.GetInt("cityShows") < 20) {
					PlayerPrefs.SetInt("cityShows", PlayerPrefs.GetInt("cityShows")+1);
				} else {
					objPontos.controleFases = 1;
					PlayerPrefs.SetInt("controleFase", 2);
					PlayerPrefs.SetInt("cityShows", -1);
				}
			break;
			case "indieRec":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONE22";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "INDIE RECORD " + PlayerPrefs.GetInt("indieRec") + "/7";
				qualHistoria = 2;
				qualFaseHistoria = PlayerPrefs.GetInt("indieRec");
				if (PlayerPrefs.GetInt("indieRec") < 7) {
					PlayerPrefs.SetInt("indieRec", PlayerPrefs.GetInt("indieRec")+1);
				} else {
					objPontos.controlePrompts = 1;
					PlayerPrefs.SetInt("controleTier", 2);
					PlayerPrefs.SetInt("indieRec", -1);
				}
			break;
			case "recordLabel":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONE31";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "RECORD LABEL " + PlayerPrefs.GetInt("recordLabel") + "/20";
				if (PlayerPrefs.GetInt("recordLabel") < 20) {
					PlayerPrefs.SetInt("recordLabel", PlayerPrefs.GetInt("recordLabel")+1);
				} else {
					objPontos.controleFases = 1;
					PlayerPrefs.SetInt("controleFase", 3);
					PlayerPrefs.SetInt("recordLabel", -1);
				}
			break;
			case "tour":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONE32";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "TOUR " + PlayerPrefs.GetInt("tour") + "/5";
				qualHistoria = 3;
				qualFaseHistoria = PlayerPrefs.GetInt("tour");
				if (PlayerPrefs.GetInt("tour") < 5) {
					PlayerPrefs.SetInt("tour", PlayerPrefs.GetInt("tour")+1);
				} else {
					objPontos.controlePrompts = 1;
					PlayerPrefs.SetInt("controleTier", 3);
					PlayerPrefs.SetInt("tour", -1);
				}
			break;
			case "proShows":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONE41";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "PRO SHOWS " + PlayerPrefs.GetInt("proShows") + "/25";
				if (PlayerPrefs.GetInt("proShows") < 25) {
					PlayerPrefs.SetInt("proShows", PlayerPrefs.GetInt("proShows")+1);
				} else {
					objPontos.controleFases = 1;
					PlayerPrefs.SetInt("controleFase", 4);
					PlayerPrefs.SetInt("proShows", -1);
				}
			break;
			case "videoClip":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONE42";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "VIDEOCLIP " + PlayerPrefs.GetInt("videoClip") + "/7";
				qualHistoria = 4;
				qualFaseHistoria = PlayerPrefs.GetInt("videoClip");
				if (PlayerPrefs.GetInt("videoClip") < 7) {
					PlayerPrefs.SetInt("videoClip", PlayerPrefs.GetInt("videoClip")+1);
				} else {
					objPontos.controlePrompts = 1;
					PlayerPrefs.SetInt("controleTier", 4);
					PlayerPrefs.SetInt("videoClip", -1);
				}
			break;
			case "bigShows":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONE51";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "FESTIVALS " + PlayerPrefs.GetInt("bigShows") + "/30";
				if (PlayerPrefs.GetInt("bigShows") < 30) {
					PlayerPrefs.SetInt("bigShows", PlayerPrefs.GetInt("bigShows")+1);
				} else {
					objPontos.controleFases = 1;
					PlayerPrefs.SetInt("controleFase", 5);
					PlayerPrefs.SetInt("bigShows", -1);
				}
			break;
			case "stadiumShows":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONE52";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "STADIUM " + PlayerPrefs.GetInt("stadiumShows") + "/5";
				qualHistoria = 5;
				qualFaseHistoria = PlayerPrefs.GetInt("stadiumShows");
				if (PlayerPrefs.GetInt("stadiumShows") < 5) {
					PlayerPrefs.SetInt("stadiumShows", PlayerPrefs.GetInt("stadiumShows")+1);
				} else {
					objPontos.controlePrompts = 1;
					PlayerPrefs.SetInt("controleTier", 5);
					PlayerPrefs.SetInt("stadiumShows", -1);
				}
			break;
			case "epicSolos":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONE61";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "EPIC SOLOS " + PlayerPrefs.GetInt("epicSolos") + "/50";
				if (PlayerPrefs.GetInt("epicSolos") < 50) {
					PlayerPrefs.SetInt("epicSolos", PlayerPrefs.GetInt("epicSolos")+1);
				} else {
					objPontos.controleFases = 1;
					PlayerPrefs.SetInt("controleFase", 6);
					PlayerPrefs.SetInt("epicSolos", -1);
				}
			break;
			// clashOfStars ends a tier like the story phases do but sets no story panel.
			case "clashOfStars":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONE62";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "CLASH OF STARS " + PlayerPrefs.GetInt("clashOfStars") + "/9";
				if (PlayerPrefs.GetInt("clashOfStars") < 9) {
					PlayerPrefs.SetInt("clashOfStars", PlayerPrefs.GetInt("clashOfStars")+1);
				} else {
					objPontos.controlePrompts = 1;
					PlayerPrefs.SetInt("controleTier", 6);
					PlayerPrefs.SetInt("clashOfStars", -1);
				}
			break;
			// Training and Multiplayer have no progress counter; Multiplayer only adds to the win
			// counts.
			case "Training":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONE0";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "EXTRA CASH";
			break;
			case "Multiplayer":
				GameObject.Find("Icone").GetComponent<UISprite>().spriteName = "ICONEMP";
				GameObject.Find("Fase").GetComponent<UILabel>().text = "MULTIPLAYER";
				
				PlayerPrefs.SetInt("vitoriasMP", PlayerPrefs.GetInt("vitoriasMP") + 1);
				PlayerPrefs.SetInt("statsVitoriasMP", PlayerPrefs.GetInt("statsVitoriasMP") + 1);
				
			break;
		}
		
		PlayerPrefs.SetInt("statsVitorias", PlayerPrefs.GetInt("statsVitorias") + 1);
		
		if (!GameObject.Find("ObjMP")) {
			PlayerPrefs.SetInt("statsFans", PlayerPrefs.GetInt("statsFans") + objPontos.fans);
		}
		
		// Adds exactly the amount earned, because controle is still 0 here and contagem still
		// holds the old balance; once the count-up starts this difference shrinks.
		PlayerPrefs.SetInt("statsDinheiro", PlayerPrefs.GetInt("statsDinheiro") + dinheiroTotal - contagem);
		
		yield return new WaitForSeconds(1f);
		
		// A story panel stays for 4.5 seconds and is then destroyed by name.
		if (qualHistoria != 0) {
			AbreHistoria();
			yield return new WaitForSeconds(4.5f);
			Destroy(GameObject.Find("Historias"));
		}
		
		// Scores are posted only online and outside multiplayer; the Facebook post also needs the
		// friend slot object in the scene.
		if (Application.internetReachability != NetworkReachability.NotReachable && !GameObject.Find("ObjMP")) {
			
			bool isLoggedIn = FacebookCombo.isSessionValid();
			
			if (isLoggedIn) {
			if(GameObject.Find("MeuPersonagemFace1")) {
				var parameters = new Dictionary<string, object>();
				parameters.Add("score", fansTotal.ToString());
				// Posts the fan total as the score; enviou then asks for the score list.
				Facebook.instance.graphRequest("me/scores", HTTPVerb.POST, parameters, enviou);
			}
			}
			
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", fansTotal, string.Empty);	
			}
		}
		
		
		
		// Shrinks the disc panel and grows the points panel; Objetivos is named as the callback
		// when the growth ends.
		iTween.ScaleTo(GameObject.Find("PanelDisco"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.5f));
		iTween.ScaleTo(GameObject.Find("PanelPontos"),iTween.Hash("scale",new Vector3(1,1,1), "time", 0.5f, "oncomplete" , "Objetivos", "oncompletetarget", gameObject));
		
		yield return new WaitForSeconds(0.7f);
		
		// Starts the per-frame count-up in Update.
		controle = 1;
		
		// After a disconnect the flag is cleared and the multiplayer object is removed, so later
		// screens take the single player branch.
		if (objPontos.desconectou == 1) {
			objPontos.desconectou = 0;
			if (GameObject.Find("ObjMP")) {
				Destroy(GameObject.Find("ObjMP"));
			}
		}
		
	}
	
	void Update() {
		if (controle == 1) {
			pontuacao();
		}
	}
	
	/// <summary>
	/// Called once per frame while controle is 1; moves each shown total one step toward its
	/// target. Starting at 1000 with target 1101 and step 10, the counter passes the target after
	/// 11 frames, and from then on the label shows 1101.
	/// </summary>
	void pontuacao() {
		
		if (contagem < dinheiroTotal) {
			
			
			// Step size comes from the single player earnings formula, even in multiplayer: 5
			// below 100 and 10 from 100 up.
			if ((int)Mathf.Ceil(objPontos.dinheiro + objPontos.pontuacao * 0.005f) < 100) {
				contagem = contagem + 5;
			} else {
				contagem = contagem + 10;
			}
			GameObject.Find("Total").GetComponent<UILabel>().text = contagem.ToString();
			
			
		} else {
			GameObject.Find("Total").GetComponent<UILabel>().text = dinheiroTotal.ToString();
		}
		
		if (contagemFans < fansTotal) {
			
			// Fan step grows with the match's fan gain: 500, 100, 15 or 5 per frame.
			if (objPontos.fans > 10000) {
				contagemFans = contagemFans + 500;
			} else if (objPontos.fans > 2000) {
				contagemFans = contagemFans + 100;
			} else if (objPontos.fans > 100) {
				contagemFans = contagemFans + 15;
			} else {
				contagemFans = contagemFans + 5;
			}
			
			GameObject.Find("TotalFans").GetComponent<UILabel>().text = contagemFans.ToString();
		} else {
			GameObject.Find("TotalFans").GetComponent<UILabel>().text = fansTotal.ToString();
		}
	}
	
	/// <summary>
	/// Callback for the score post; if the slot object is still there and the session is valid, it
	/// asks for up to four scores.
	/// </summary>
	void enviou(string error, object resultado) {
		
		if (Application.internetReachability != NetworkReachability.NotReachable && GameObject.Find("MeuPersonagemFace1")) {
			
			bool isLoggedIn = FacebookCombo.isSessionValid();
			
			if (isLoggedIn) {
				Facebook.instance.graphRequest("YOUR_FACEBOOK_APP_ID/scores?limit=4", HTTPVerb.GET, pegaScores);
			}
			
		}
	}
	
	/// <summary>
	/// Fills the friend slots from the score list: score, first name before the first space, and
	/// profile picture.
	/// </summary>
	void pegaScores(string error, object resultado) {
		
		if (Application.internetReachability != NetworkReachability.NotReachable && GameObject.Find("MeuPersonagemFace1")) {
		
			var resposta = resultado as Dictionary<string,object>;
			if (resposta != null)
			{
				var data = resposta["data"] as IList;
				int total = data.Count;
				
				// The list may hold more than four entries; total is capped to the four slots.
				if (total > 4) {
					total = 4;
				}
				
				var cont = 1;
				// Entries after the fourth are counted but not shown.
				foreach (IDictionary<string,object> item in data)
				{
					if (cont <= 4) {
				
						GameObject.Find("FansFace"+cont).GetComponent<UILabel>().text = item["score"].ToString();
					
						var user = (IDictionary)item["user"];
						var partesNome = (user["name"]).ToString().Split(new string[]{" "}, StringSplitOptions.None);
						GameObject.Find("NomeFace"+cont).GetComponent<UILabel>().text = partesNome[0].Trim();
				
						if (cont == 1) {
							// The picture arrives later, so each callback checks again that its
							// slot still exists before setting it.
							Facebook.instance.fetchProfileImageForUserId(user["id"].ToString(),(tex) =>
							{
								
								if (GameObject.Find("MeuPersonagemFace1")) {
									GameObject.Find("MeuPersonagemFace1").GetComponent<UITexture>().mainTexture = tex;
								}
							}
							);
						}
						if (cont == 2) {
							Facebook.instance.fetchProfileImageForUserId(user["id"].ToString(),(tex) =>
							{
								if (GameObject.Find("MeuPersonagemFace2")) {
									GameObject.Find("MeuPersonagemFace2").GetComponent<UITexture>().mainTexture = tex;
								}
							}
							);
						}
						if (cont == 3) {
							Facebook.instance.fetchProfileImageForUserId(user["id"].ToString(),(tex) =>
							{
								if (GameObject.Find("MeuPersonagemFace3")) {
									GameObject.Find("MeuPersonagemFace3").GetComponent<UITexture>().mainTexture = tex;
								}
							}
							);
						}
						if (cont == 4) {
							Facebook.instance.fetchProfileImageForUserId(user["id"].ToString(),(tex) =>
							{
								if (GameObject.Find("MeuPersonagemFace4")) {
									GameObject.Find("MeuPersonagemFace4").GetComponent<UITexture>().mainTexture = tex;
								}
							}
							);
						}
						
					}
					cont++;
				}
				
				// Shows only the slots that were filled.
				for(int i = 1; i <= total; i++) {
					GameObject.Find("FaceContainer"+i).transform.localScale = new Vector3(1, 1, 1);
				}
				
				
				
				// One to three entries are spread out around the centre; four keep their default
				// positions.
				if (total == 1) {
					GameObject.Find("FaceContainer1").transform.localPosition = new Vector3(0, 84.5f, -687);
				}
				
				if (total == 2) {
					GameObject.Find("FaceContainer1").transform.localPosition = new Vector3(-93, 84.5f, -687);
					GameObject.Find("FaceContainer2").transform.localPosition = new Vector3(99, 84.5f, -687);
				}
				
				if (total == 3) {
					GameObject.Find("FaceContainer1").transform.localPosition = new Vector3(-190, 84.5f, -687);
					GameObject.Find("FaceContainer2").transform.localPosition = new Vector3(0, 84.5f, -687);
					GameObject.Find("FaceContainer3").transform.localPosition = new Vector3(190, 84.5f, -687);
				}
				
				
			}
			
		}
	}
	
	/// <summary>
	/// Builds the story panel under the camera and fills it from the loaded XML text. It must run
	/// after mostraPontos has set the Fase label, because that text is copied here.
	/// </summary>
	void AbreHistoria() {
		GameObject historias = Instantiate(Resources.Load("UI/Historias"))as GameObject;
		historias.name = "Historias";
		historias.transform.parent = GameObject.Find("Camera").transform;
		historias.transform.localPosition = new Vector3(0,0,0);
		historias.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		// Grows the panel from a tiny scale to full size over one second.
		iTween.ScaleTo(historias, iTween.Hash("scale", new Vector3(1,1,1), "time", 1));
		
		// Looks up the XML loader object if it is present.
		if (GameObject.Find("ObjCarregaXML")) {
			xmlScript = GameObject.Find("ObjCarregaXML").GetComponent<carregaXML>();
		}
		
		// Story 1 uses the second image slot and hides the first; the other stories do the
		// reverse.
		if (qualHistoria == 1) {
			GameObject.Find("ImagemHistoria2").GetComponent<UISprite>().spriteName = "HISTORIA" + qualHistoria;
			GameObject.Find("ImagemHistoria").transform.localScale = new Vector3(0, 0, 0);
		} else {
			GameObject.Find("ImagemHistoria").GetComponent<UISprite>().spriteName = "HISTORIA" + qualHistoria;
			GameObject.Find("ImagemHistoria2").transform.localScale = new Vector3(0, 0, 0);
		}
		
		GameObject.Find("IconeFaseHistoria").GetComponent<UISprite>().spriteName = "ICONEFASE" + qualHistoria;
		
		// Text key built from story and phase: story 2 at phase 3 reads id "hist2-ganhou3".
		GameObject.Find("FraseHistoria").GetComponent<UILabel>().text = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='hist" + qualHistoria + "-ganhou" + qualFaseHistoria + "']/text").InnerText;
		GameObject.Find("NomeHistoria").GetComponent<UILabel>().text = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='hist-nome" + qualHistoria + "']/text").InnerText;
		GameObject.Find("FaseHistoria").GetComponent<UILabel>().text = GameObject.Find("Fase").GetComponent<UILabel>().text;
		
		
	}
	
	/// <summary>
	/// Lights the stars in order, 0.4 seconds apart, only when the friend slot object exists in the
	/// scene. The thresholds are above 75, above 89 and above 98: 90 percent lights stars 1 and 2,
	/// and star 3 needs 99 or more.
	/// </summary>
	System.Collections.IEnumerator Objetivos() {
		
		
		if(GameObject.Find("MeuPersonagemFace1")) {
		
			if (porcentagem > 75) {
				GameObject.Find("Objetivo1").GetComponent<UISprite>().color = new Color(1,1,1);
				// The flame emits for a single frame, then stops, giving a short burst.
				GameObject.Find("Flame1").particleEmitter.emit = true;
				
				yield return null;
				GameObject.Find("Flame1").particleEmitter.emit = false;
				
				audioClip = Resources.Load("Audio/SomEst1", typeof(AudioClip)) as AudioClip;
				NGUITools.PlaySound(audioClip, 0.8f, 1);
			}
			
			yield return new WaitForSeconds(0.4f);
		
			if (porcentagem > 89) {
				GameObject.Find("Objetivo2").GetComponent<UISprite>().color = new Color(1,1,1);
				GameObject.Find("Flame2").particleEmitter.emit = true;
				
				yield return null;
				GameObject.Find("Flame2").particleEmitter.emit = false;
				
				audioClip = Resources.Load("Audio/SomEst2", typeof(AudioClip)) as AudioClip;
				NGUITools.PlaySound(audioClip, 0.8f, 1);
			}
			
			yield return new WaitForSeconds(0.4f);
			
			if (porcentagem > 98) {
				GameObject.Find("Objetivo3").GetComponent<UISprite>().color = new Color(1,1,1);
				GameObject.Find("Flame3").particleEmitter.emit = true;
				
				yield return null;
				GameObject.Find("Flame3").particleEmitter.emit = false;
				
				audioClip = Resources.Load("Audio/SomEst3", typeof(AudioClip)) as AudioClip;
				NGUITools.PlaySound(audioClip, 0.8f, 1);
			}
		}
		
		
	}
	
}

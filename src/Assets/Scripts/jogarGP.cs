/*
 * Starts a gig when its button is clicked. It checks the equipped guitar's tier against the stage
 * tier, spends one stamina point and restarts the refill timer, then runs the Jogar coroutine,
 * which shows a story or Clash of Stars intro and loads the next scene. State is shared through
 * PlayerPrefs (stamina, its timer, the tutorial step and the hard-stage counter) and through the
 * somaPontos component on ObjPontos, which carries the stage, level, multiplayer and retry flags.
 * When an ObjMP object is in the scene, OnClick takes a multiplayer path that skips the tier and
 * story steps and loads GuitarUnity straight away. Failed checks open prompts built from Resources
 * prefabs under the Camera.
 */
using UnityEngine;
using System.Collections;

public class jogarGP : MonoBehaviour {
	
	/// <summary>
	/// Seconds from now until the next stamina refill; OnClick writes now plus this value back into
	/// estaminaTempo.
	/// </summary>
	private int diferenca;
	/// <summary>
	/// Stamina count read before the spend. Jogar uses it to pick which icon flares.
	/// </summary>
	private int totalStamina;
	/// <summary>
	/// Component on the equipped guitar's miniature object; only its tier is read.
	/// </summary>
	private variaveisGuitarras guita;
	private int tierGuita;
	
	/// <summary>
	/// Minimum guitar tier the stage on this button requires. A lower guitar tier opens BannerTier
	/// instead of playing.
	/// </summary>
	public int tierAtual;
	
	/// <summary>
	/// Tier names for the guitar (nivel) and for the requirement (necessarios), filled in by
	/// BannerTier.
	/// </summary>
	private string nivel;
	private string necessarios;
	
	/// <summary>
	/// When this is 1, Jogar copies it, and specialretry if set, onto objPontos before the scene
	/// changes.
	/// </summary>
	public int retry;
	/// <summary>
	/// OnClick tests objPontos.specialretry rather than this field; this field is only read inside
	/// Jogar.
	/// </summary>
	public int specialretry;
	public somaPontos objPontos;
	private carregaXML xmlScript;
	
	private int qualHistoria;
	private int qualFaseHistoria;
	private string nomeFaseHistoria;
	/// <summary>
	/// Becomes 1 once the hard-stage prompt has been shown, so the next click on this instance goes
	/// on to play.
	/// </summary>
	private int controlaFaseDificil;
	
	/// <summary>
	/// Set from the Play Games sign-in state on the multiplayer path. Stamina is only spent there
	/// when it is 1.
	/// </summary>
	private int possivelMP = 1;
	private int podeJogar = 1;
	
	private AudioSource som;
	
	public void OnClick() {
		
		Heyzap.HZBannerAd.Destroy();
		
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		
		
		// With no ObjMP in the scene this is a single-player start; the else branch handles
		// multiplayer.
		if(!GameObject.Find("ObjMP")) {
			
			// Moves the tutorial on: step 6 becomes 7, step 9 or 10 becomes 11, and step 15
			// becomes 16. Any other step stays as it is.
			if(PlayerPrefs.GetInt("tutorial") == 6) {
				PlayerPrefs.SetInt("tutorial", 7);
			}
			if(PlayerPrefs.GetInt("tutorial") == 10 || PlayerPrefs.GetInt("tutorial") == 9) {
				PlayerPrefs.SetInt("tutorial", 11);
			}
			if(PlayerPrefs.GetInt("tutorial") == 15) {
				PlayerPrefs.SetInt("tutorial", 16);
			}
			
			if(GameObject.Find("PromptTutorialTiers")) {
				GameObject.Find("PromptTutorialTiers").transform.localScale = new Vector3(0f, 0f, 0f);
			}
			
			
			
			// A special retry skips the guitar-tier check. The guitar is found by its stored name
			// plus "Miniatura", so that object must exist in the scene.
			if(objPontos.specialretry != 1) {
				guita = GameObject.Find(PlayerPrefs.GetString("nomeGuitarra" + PlayerPrefs.GetInt("guitarraEmUso")) + "Miniatura").GetComponent<variaveisGuitarras>();
				tierGuita = guita.tier;
				
				// Example: a tier-2 guitar on a tier-3 stage sets podeJogar to 0 and leads to
				// BannerTier(3, 2).
				if(tierGuita < tierAtual) {
					podeJogar = 0;
				} else {
					podeJogar = 1;
				}
			} else {
				podeJogar = 1;
			}
			
			
			if(podeJogar == 1) {
				// Hard-stage warning on level 3. Because faseDificil persists, it shows at most
				// three times in total, and at most once per instance. The click that shows it
				// does not start the gig; the next click does.
				if(objPontos.nivel == 3 && PlayerPrefs.GetInt("faseDificil") < 3 && controlaFaseDificil == 0 && objPontos.multiplayer != 1 && retry != 1) {
					PlayerPrefs.SetInt("faseDificil", (PlayerPrefs.GetInt("faseDificil") + 1));
					AbrePromptDificil();
					controlaFaseDificil = 1;
				} else {
					if(objPontos.specialretry != 1) {
						// With stamina left, the control plane is re-enabled, a point is spent and
						// Jogar runs. At zero, the stamina prompt opens.
						if(PlayerPrefs.GetInt("estamina") > 0) {
							
							if(GameObject.Find("PlanoControle")) {
								GameObject.Find("PlanoControle").collider.enabled = true;
							}
							
							
							// When objPontos flags multiplayer, no stamina is spent and the timer
							// is left alone, but Jogar still runs.
							if(objPontos.multiplayer != 1) {
							
								// Below full, the new timer extends the pending one: the seconds
								// until the stored refill time plus 400. Example: a stored time
								// 120 s ahead gives 520, and one 50 s in the past gives 350. At 10
								// the stored time is not read and a fresh 400 s timer starts. The
								// stored string must match the dd/MM/yyyy-HH:mm:ss pattern written
								// below, or ParseExact throws.
								if(PlayerPrefs.GetInt("estamina") < 10) {
									System.DateTime agora = System.DateTime.Now;
									System.DateTime tempoEstamina = System.DateTime.ParseExact (PlayerPrefs.GetString("estaminaTempo"), "dd/MM/yyyy-HH:mm:ss",null);
									diferenca = (int)Mathf.Ceil((float)tempoEstamina.Subtract(agora).TotalSeconds) + 400;
									
									
								} else {
									diferenca = 400;
								}
								
								PlayerPrefs.SetString("estaminaTempo", System.DateTime.Now.AddSeconds(diferenca).ToString("dd/MM/yyyy-HH:mm:ss"));
								
								if(GameObject.Find("Stamina")) {
									totalStamina = PlayerPrefs.GetInt("estamina");
									// The icons show the count after this spend. With 4 points,
									// icons 1 to 3 stay white and 4 to 10 turn grey; icon 4 is the
									// one Jogar flares.
									for(int k = 1; k <= 10; k++) {
										if(k < totalStamina) {
											GameObject.Find("Stamina" + k).GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f); 
										} else {
											GameObject.Find("Stamina" + k).GetComponent<UISprite>().color = new Color(.5f, .5f, .5f, 1f); 
										}
									}
								}
								
								PlayerPrefs.SetInt("estamina", PlayerPrefs.GetInt("estamina") - 1);
							}
							
							
							StartCoroutine("Jogar");
						} else {
							
							// Out of stamina: Retry is disabled and the stamina prompt opens
							// instead of the gig.
							if(GameObject.Find("PlanoControle")) {
								GameObject.Find("PlanoControle").collider.enabled = true;
							}
							
							if(GameObject.Find("Retry")) {
								GameObject.Find("Retry").collider.enabled = false;
							}
							
							semStamina();
						}
					} else {
						// A special retry starts without checking or spending stamina.
						StartCoroutine("Jogar");
					}
				}
			} else {
				BannerTier(tierAtual, tierGuita);
			}
		} else {
			// Multiplayer start: needs stamina and uses the same timer arithmetic, but has no tier
			// check, tutorial step or story intro.
			if(PlayerPrefs.GetInt("estamina") > 0) {
				
				if(GameObject.Find("PlanoControle")) {
					GameObject.Find("PlanoControle").collider.enabled = true;
				}
							
							
				if(PlayerPrefs.GetInt("estamina") < 10) {
					System.DateTime agora = System.DateTime.Now;
					System.DateTime tempoEstamina = System.DateTime.ParseExact (PlayerPrefs.GetString("estaminaTempo"), "dd/MM/yyyy-HH:mm:ss",null);
					diferenca = (int)Mathf.Ceil((float)tempoEstamina.Subtract(agora).TotalSeconds) + 400;
				} else {
					diferenca = 400;
				}
				
				// The timer and the stamina spend are only saved while signed in to Play Games
				// Services. GuitarUnity loads in both cases.
				if(Prime31.PlayGameServices.isSignedIn()) {
					PlayerPrefs.SetString("estaminaTempo", System.DateTime.Now.AddSeconds(diferenca).ToString("dd/MM/yyyy-HH:mm:ss"));
				}
				
				if(GameObject.Find("Stamina")) {
					totalStamina = PlayerPrefs.GetInt("estamina");
					for(int k = 1; k <= 10; k++) {
						if(k < totalStamina) {
							GameObject.Find("Stamina" + k).GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f); 
						} else {
							GameObject.Find("Stamina" + k).GetComponent<UISprite>().color = new Color(.5f, .5f, .5f, 1f); 
						}
					}
				}
				
				
				
				if(Prime31.PlayGameServices.isSignedIn()) {
					possivelMP = 1;
				} else {
					possivelMP = 0;
				}
				
				if(possivelMP == 1) {
					PlayerPrefs.SetInt("estamina", PlayerPrefs.GetInt("estamina") - 1);
				}
				
				Application.LoadLevel("GuitarUnity");
			} else {
				semStamina();
			}
		}
	}
	
	private IEnumerator Jogar() {
		// The retry flags must reach objPontos before the scene changes.
		if(retry == 1) {
			if(specialretry == 1) {
				objPontos.specialretry = 1;
				objPontos.retry = 1;
			} else {
				objPontos.retry = 1;
			}
		}
		
		if(GameObject.Find("Retry")) {
			GameObject.Find("Retry").collider.enabled = false;
		}
		
		if(GameObject.Find("Stamina")) {
			
			// Flares the icon of the point just spent for exactly one frame: emit on, wait a
			// frame, emit off.
			if(objPontos.multiplayer != 1 && objPontos.specialretry != 1) {
				GameObject.Find("Stamina" + totalStamina).transform.Find("Flame").particleEmitter.emit = true;
				yield return null;
				GameObject.Find("Stamina" + totalStamina).transform.Find("Flame").particleEmitter.emit = false;
			}
		}
		
		yield return new WaitForSeconds(1f);
		
		// Each story stage sets its label, a story number from 1 to 5 and its stage number from
		// PlayerPrefs. Example: demoCD at stage 3 gives "DEMO CD 3/7" and story 1. Clash of Stars
		// shows its prompt and fades the music instead, and does not set qualHistoria.
		switch(objPontos.fase) {
			case "demoCD":
				nomeFaseHistoria = "DEMO CD " + PlayerPrefs.GetInt("demoCD").ToString() + "/7";
				qualHistoria = 1;
				qualFaseHistoria = PlayerPrefs.GetInt("demoCD");
				break;
			case "indieRec":
				nomeFaseHistoria = "INDIE RECORD " + PlayerPrefs.GetInt("indieRec").ToString() + "/7";
				qualHistoria = 2;
				qualFaseHistoria = PlayerPrefs.GetInt("indieRec");
				break;
			case "tour":
				nomeFaseHistoria = "TOUR " + PlayerPrefs.GetInt("tour").ToString() + "/5";
				qualHistoria = 3;
				qualFaseHistoria = PlayerPrefs.GetInt("tour");
				break;
			case "videoClip":
				nomeFaseHistoria = "VIDEOCLIP " + PlayerPrefs.GetInt("videoClip").ToString() + "/7";
				qualHistoria = 4;
				qualFaseHistoria = PlayerPrefs.GetInt("videoClip");
				break;
			case "stadiumShows":
				nomeFaseHistoria = "STADIUM " + PlayerPrefs.GetInt("stadiumShows").ToString() + "/5";
				qualHistoria = 5;
				qualFaseHistoria = PlayerPrefs.GetInt("stadiumShows");
				break;
				
			case "clashOfStars":
				AbrePromptClash();
				yield return new WaitForSeconds(2.5f);
				
				som = GameObject.Find("ObjMusica").GetComponent<AudioSource>();
				iTween.AudioTo(GameObject.Find("ObjMusica"),iTween.Hash("audiosource", som, "volume", 0, "time", 1));
				yield return new WaitForSeconds(1f);

				break;
		}
			
		// Story stages load GuitarUnity directly from here. On a special retry the intro card is
		// skipped, but the music fade and the load still run.
		if(qualHistoria != 0) {
			if(specialretry != 1) {
				GameObject prompt = Instantiate(Resources.Load("UI/Historias")) as GameObject;
				prompt.name = "Historias";
				prompt.transform.parent = GameObject.Find("Camera").transform;
				prompt.transform.localPosition = new Vector3(0,0,0);
				prompt.transform.localScale = new Vector3(.001f,.001f,.001f);
				iTween.ScaleTo (prompt, iTween.Hash(
					"scale", new Vector3(1f,1f,1f),
					"time", 1
				));
				
				if(GameObject.Find("ObjCarregaXML")) {
					GameObject objetoLingua = GameObject.Find("ObjCarregaXML");
					xmlScript = objetoLingua.GetComponent<carregaXML>();
				}


				// Story 1 uses the second image slot and the other stories use the first. The
				// unused slot is hidden by scaling it to zero.
				if(qualHistoria == 1) {
					GameObject.Find("ImagemHistoria2").GetComponent<UISprite>().spriteName = "HISTORIA" + qualHistoria;
					GameObject.Find("ImagemHistoria").transform.localScale = new Vector3(0f, 0f, 0f);
				} else {
					GameObject.Find("ImagemHistoria").GetComponent<UISprite>().spriteName = "HISTORIA" + qualHistoria;
					GameObject.Find("ImagemHistoria2").transform.localScale = new Vector3(0f, 0f, 0f);
				}
				
				GameObject.Find("IconeFaseHistoria").GetComponent<UISprite>().spriteName = "ICONEFASE" + qualHistoria;
				// Both texts come from the language XML by id. Example: story 1, stage 3 reads
				// 'hist1-desafio3', and the name comes from 'hist-nome1'.
				GameObject.Find("FraseHistoria").GetComponent<UILabel>().text = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='hist" + qualHistoria + "-desafio" + qualFaseHistoria + "']/text").InnerText;
				GameObject.Find("NomeHistoria").GetComponent<UILabel>().text = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='hist-nome" + qualHistoria + "']/text").InnerText;
				GameObject.Find("FaseHistoria").GetComponent<UILabel>().text = nomeFaseHistoria;
				yield return new WaitForSeconds(2.5f);
			}
			
			
			
			som = GameObject.Find("ObjMusica").GetComponent<AudioSource>();
			iTween.AudioTo(GameObject.Find("ObjMusica"),iTween.Hash("audiosource", som, "volume", 0, "time", 1));
			yield return new WaitForSeconds(1f);
			Destroy(GameObject.Find("Historias"));
			
			Application.LoadLevel("GuitarUnity");
		}
		
		
		// Single-player starts without a story go through the telaLoading screen. The qualHistoria
		// check stops a story start, which has already called LoadLevel, from also starting it.
		if(objPontos.multiplayer != 1) {
			if(qualHistoria == 0) {
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "GuitarUnity";
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			}
		} else {
			// Multiplayer needs a Play Games sign-in. Without one, the control plane is disabled
			// and the disconnected prompt opens.
			if(Prime31.PlayGameServices.isSignedIn()) {
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "Multiplayer";
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			} else {
				GameObject.Find("PlanoControle").collider.enabled = false;
				AbrePrompt();
			}
		}
		
	}
	
	/// <summary>
	/// Replaces any open stamina prompt with a new one that grows from 0.001 to full size over 1 s.
	/// </summary>
	private void semStamina() {
		
		if(GameObject.Find("PromptStamina")) {
			Destroy(GameObject.Find("PromptStamina"));
		}
		
		GameObject promptStamina = Instantiate(Resources.Load("UI/PromptStamina")) as GameObject;
		promptStamina.name = "PromptStamina";
		promptStamina.transform.parent = GameObject.Find("Camera").transform;
		promptStamina.transform.localPosition = new Vector3(0,0,0);
		promptStamina.transform.localScale = new Vector3(.001f,.001f,.001f);
		iTween.ScaleTo (promptStamina, iTween.Hash(
			"scale", new Vector3(1f,1f,1f),
			"time", 1
		));
	}
	
	private void AbrePrompt() {
		
		// DestroyImmediate rather than Destroy: the old prompt must be gone before
		// GameObject.Find("PromptBox") runs below, or the old box could be found instead of the
		// new one.
		if(GameObject.Find("PromptPadrao")) {
			DestroyImmediate(GameObject.Find("PromptPadrao"));
		}
		
		GameObject prompt = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
		prompt.name = "PromptPadrao";
		prompt.transform.parent = GameObject.Find("Camera").transform;
		prompt.transform.localPosition = new Vector3(0,0,-300);
		prompt.transform.localScale = new Vector3(1,1,1);
		
		// Must follow the instantiation above, since carregaPrompt finds PromptBox by name.
		carregaPrompt();
		
		// The box starts at zero scale and springs to full size in 0.5 s.
		GameObject.Find("PromptBox").transform.localScale = new Vector3(.0f, .0f, 0.0f);
		iTween.ScaleTo (GameObject.Find("PromptBox"), iTween.Hash(
			"scale", new Vector3(1f, 1f, 1f),
			"time", .5f,
			"easetype", "easeOutBack"
		));
	}
	
	/// <summary>
	/// Puts the disconnected message inside PromptBox at its origin and at unit scale.
	/// </summary>
	private void carregaPrompt() {
		GameObject prefab = Resources.Load("UI/DesconectadoGC") as GameObject;
		GameObject filho = (GameObject) Instantiate(prefab);
		filho.transform.parent = GameObject.Find("PromptBox").transform;
		
		filho.name = "DesconectadoGC";
		filho.transform.localPosition = new Vector3(0,0,0);
		filho.transform.localScale = new Vector3(1,1,1);
	}
	
	/// <summary>
	/// Explains why the guitar can't be used: shows the guitar's name and tier beside the required
	/// tier.
	/// </summary>
	private void BannerTier(int qualTier, int qualTierGuita) {
		objPontos.controlePrompts = 0;
		
		GameObject semEstagio = Instantiate(Resources.Load("UI/GuitaNaoPermitida")) as GameObject;
		semEstagio.name = "GuitaNaoPermitida";
		semEstagio.transform.parent = GameObject.Find("Camera").transform;
		semEstagio.transform.localPosition = new Vector3(0,0,-300);
		semEstagio.transform.localScale = new Vector3(1,1,1);
		
		GameObject.Find("PanelNaoPermitido").transform.localScale = new Vector3(.1f, .1f, 0.1f);
		
		
		// Tiers 1 to 6 map to names. Any other value leaves nivel, and below necessarios, as they
		// were.
		switch(qualTierGuita) {
			case 1:
				nivel = "TOWN";
				break;
			case 2:
				nivel = "BIG CITY";
				break;
			case 3:
				nivel = "COUNTRY";
				break;
			case 4:
				nivel = "CONTINENT";
				break;
			case 5:
				nivel = "WORLD";
				break;
			case 6:
				nivel = "SUPERSTAR";
				break;
		}
		
		switch(qualTier) {
			case 1:
				necessarios = "TOWN";
				break;
			case 2:
				necessarios = "BIG CITY";
				break;
			case 3:
				necessarios = "COUNTRY";
				break;
			case 4:
				necessarios = "CONTINENT";
				break;
			case 5:
				necessarios = "WORLD";
				break;
			case 6:
				necessarios = "SUPERSTAR";
				break;
		}
		
		GameObject.Find("GuitaTextoGNA").GetComponent<UILabel>().text = PlayerPrefs.GetString("nomeJogoGuitarra" + PlayerPrefs.GetInt("guitarraEmUso")) + " - " + nivel;
		
		// Below SUPERSTAR the tier name is put in front of the label's existing text; for
		// SUPERSTAR it replaces that text. Example: BannerTier(3, 2) shows "<guitar name> - BIG
		// CITY" and "COUNTRY" followed by that text.
		if(necessarios != "SUPERSTAR") {
			GameObject.Find("EstagioTextoGNA").GetComponent<UILabel>().text = necessarios + GameObject.Find("EstagioTextoGNA").GetComponent<UILabel>().text;
		} else {
			GameObject.Find("EstagioTextoGNA").GetComponent<UILabel>().text = necessarios;
		}
		
		iTween.ScaleTo (GameObject.Find("PanelNaoPermitido"), iTween.Hash(
			"scale", new Vector3(1f, 1f, 1f),
			"time", .5f,
			"easetype", "easeOutBack"
		));
	}
	
	
	/// <summary>
	/// Same build order as AbrePrompt, but with the hard-stage content inside PromptBox.
	/// </summary>
	private void AbrePromptDificil() {
		
		if(GameObject.Find("PromptPadrao")) {
			DestroyImmediate(GameObject.Find("PromptPadrao"));
		}
		
		GameObject prompt = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
		prompt.name = "PromptPadrao";
		prompt.transform.parent = GameObject.Find("Camera").transform;
		prompt.transform.localPosition = new Vector3(0,0,-300);
		prompt.transform.localScale = new Vector3(1,1,1);
		
		carregaPromptDificil();
		
		GameObject.Find("PromptBox").transform.localScale = new Vector3(.0f, .0f, 0.0f);
		iTween.ScaleTo (GameObject.Find("PromptBox"), iTween.Hash(
			"scale", new Vector3(1f, 1f, 1f),
			"time", .5f,
			"easetype", "easeOutBack"
		));
	}
	
	private void carregaPromptDificil() {
		GameObject prefab = Resources.Load("UI/FaseDificil") as GameObject;
		GameObject filho = (GameObject) Instantiate(prefab);
		filho.transform.parent = GameObject.Find("PromptBox").transform;
		
		filho.name = "FaseDificil";
		filho.transform.localPosition = new Vector3(0,0,0);
		filho.transform.localScale = new Vector3(1,1,1);
	}
	
	/// <summary>
	/// Same build order with the Clash of Stars content; Jogar waits 2.5 s after calling it.
	/// </summary>
	private void AbrePromptClash() {
		
		if(GameObject.Find("PromptPadrao")) {
			DestroyImmediate(GameObject.Find("PromptPadrao"));
		}
		
		GameObject prompt = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
		prompt.name = "PromptPadrao";
		prompt.transform.parent = GameObject.Find("Camera").transform;
		prompt.transform.localPosition = new Vector3(0,0,-300);
		prompt.transform.localScale = new Vector3(1,1,1);
		
		carregaPromptClash();
		
		GameObject.Find("PromptBox").transform.localScale = new Vector3(.0f, .0f, 0.0f);
		iTween.ScaleTo (GameObject.Find("PromptBox"), iTween.Hash(
			"scale", new Vector3(1f, 1f, 1f),
			"time", .5f,
			"easetype", "easeOutBack"
		));
	}
	
	private void carregaPromptClash() {
		GameObject prefab = Resources.Load("UI/ClashOfStars") as GameObject;
		GameObject filho = (GameObject) Instantiate(prefab);
		filho.transform.parent = GameObject.Find("PromptBox").transform;
		
		filho.name = "ClashOfStars";
		filho.transform.localPosition = new Vector3(0,0,0);
		filho.transform.localScale = new Vector3(1,1,1);
	}
}

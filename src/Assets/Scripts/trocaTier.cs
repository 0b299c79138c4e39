/*
 * Runs the tier selector. `OnSlide` compares the requested tier `qualTier` with
 * `carregaTier.tierAtual` and highlights the matching Marca marker. It then slides one of two
 * background panels out while the other slides in from the opposite side, 768 units away.
 * `PanelMeio` dragging is switched off for the slide. The incoming panel's iTween calls `troca`
 * when it finishes, and `troca` commits `tierAtual`, sets the tier name, clicks a `jogarFase`
 * button and turns dragging back on 0.6 s later. FundoTier and FundoTierRepo take turns as the
 * visible panel, so each slide swaps their roles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class trocaTier : MonoBehaviour {

	/// <summary>
	/// `OnSlide` does anything only while this is 0.
	/// </summary>
	public int controle;
	/// <summary>
	/// This must parse as an integer from "1" to "6": it builds the Marca name and the texture
	/// path, and it picks the case in `troca`.
	/// </summary>
	public string qualTier;
	/// <summary>
	/// Set in `troca` from the XML text of the selected tier when ObjCarregaXML exists.
	/// </summary>
	string textoTier;
	
	public AudioClip audioClip;
	/// <summary>
	/// Holds the tier before `qualTier`, floored at 1, and is used as the text key for the prompt
	/// label.
	/// </summary>
	int tierAnterior;

	/// <summary>
	/// Read from PlayerPrefs in Start (0 if the key is missing); `troca` compares it with the
	/// selected tier to choose between the ?4 and ?1 buttons.
	/// </summary>
	public int controleFase;
	
	
	// Use this for initialization
	void Start () {
		
		controleFase = PlayerPrefs.GetInt("controleFase", 0);
		

	}
	
	public void OnSlide () {
		
		// Dragging stays off until `troca` re-enables it, or until the same-tier branch below
		// does.
		GameObject.Find("PanelMeio").GetComponent<UIDraggablePanel>().enabled = false;
		
		if( controle == 0 && GameObject.Find("Main Camera").GetComponent<carregaTier>().tierAtual != null ) {
			
			// Every marker is reset first, so exactly one Marca shows TIERMARCADO afterwards.
			for(int i = 1; i <= 6; i++) {
				GameObject.Find("Marca" + i).GetComponent<UISprite>().spriteName = "TIERDESMARCADO";
			}
			
			GameObject.Find("Marca" + qualTier).GetComponent<UISprite>().spriteName = "TIERMARCADO";
			
			
			// For example, `qualTier` "4" gives 3, while "1" gives 1 rather than 0.
			if( int.Parse(qualTier) > 1 )
				tierAnterior = int.Parse(qualTier) - 1;
			else
				tierAnterior = 1;

			
			// Moving to a higher tier makes the new background enter from the right (+768) while
			// the old one leaves to the left (-768). The lower-tier branch mirrors this.
			if( int.Parse(qualTier) > int.Parse(GameObject.Find("Main Camera").GetComponent<carregaTier>().tierAtual) ) {
				
				// A panel at x 0 is the visible one. Here FundoTier is visible, so FundoTierRepo
				// is parked off-screen and becomes the incoming panel.
				if( GameObject.Find("FundoTier").transform.localPosition.x == 0 ) {
				
					GameObject.Find("FundoTierRepo").transform.localPosition = new Vector3(768, 30.1f, 23);
					GameObject.Find("FundoTierRepoLente").transform.localPosition = new Vector3(768, 0, 16);
				
					iTween.MoveTo(GameObject.Find("FundoTier"), iTween.Hash("position", new Vector3(-768, 30.1f, 22), "time", 0.3f, "islocal", true));
					iTween.MoveTo(GameObject.Find("FundoTierLente"), iTween.Hash("position", new Vector3(-768, 0, 16), "time", 0.3f, "islocal", true));
					
					// The prompt's text key is "tier" plus the previous tier; for example, sliding
					// to 4 passes "tier3".
					GameObject.Find("Complete2").GetComponent<carregaTexto>().TextoDinamico("tier" + tierAnterior);
					
					// The prompt grows from almost nothing to its current scale over 0.6 s.
					iTween.ScaleFrom(GameObject.Find("PromptTierRepo"), iTween.Hash("scale", new Vector3(0.001f, 0.001f, 0.001f), "time", 0.6f));
					
					// This loads a path such as "FundosTiers/FUNDOTIER4"; the `as` cast gives null
					// if the asset is missing or is not a Texture.
					GameObject.Find("FundoTierRepo").GetComponent<UITexture>().mainTexture = Resources.Load( "FundosTiers/FUNDOTIER" + qualTier) as Texture;
					
					// The lens overlay shows only for tiers above the saved "tier" value. For
					// example, with "tier" saved as 2, choosing 3 scales it to 1 and choosing 2
					// hides it at scale 0.
					if( int.Parse(qualTier) > PlayerPrefs.GetInt("tier") ) {
						GameObject.Find("FundoTierRepoLente").transform.localScale = new Vector3(1,1,1);
					} else {
						GameObject.Find("FundoTierRepoLente").transform.localScale = new Vector3(0,0,0);
					}
					
					// The name label leaves to x -600 during the slide; `troca` brings it back to
					// x 0 after changing its text.
					iTween.MoveTo(GameObject.Find("NomeTier"), iTween.Hash("position",new Vector3(-600, 208.7f, 0), "islocal", true, "time", 0.3f));
					// Only the incoming panel's tween carries onComplete, so `troca` runs once per
					// slide, 0.3 s after it starts.
					iTween.MoveTo(GameObject.Find("FundoTierRepo"), iTween.Hash("position", new Vector3(0, 30.1f, 23), "time", 0.3f, "islocal", true, "onComplete", "troca", "oncompletetarget", gameObject));
					iTween.MoveTo(GameObject.Find("FundoTierRepoLente"), iTween.Hash("position", new Vector3(0, 0, 16), "time", 0.3f, "islocal", true));
					
				} else {
					
					// FundoTier is off-screen here, so it is parked at +768 and becomes the
					// incoming panel, while FundoTierRepo slides out.
					GameObject.Find("FundoTier").transform.localPosition = new Vector3(768, 30.1f, 23);
					GameObject.Find("FundoTierLente").transform.localPosition = new Vector3(768, 0, 16);
					
					iTween.MoveTo(GameObject.Find("FundoTierRepo"), iTween.Hash("position", new Vector3(-768, 30.1f, 22), "time", 0.3f, "islocal", true));
					iTween.MoveTo(GameObject.Find("FundoTierRepoLente"), iTween.Hash("position", new Vector3(-768, 0, 16), "time", 0.3f, "islocal", true));
					
					GameObject.Find("Complete1").GetComponent<carregaTexto>().TextoDinamico("tier" + tierAnterior);
					
					iTween.ScaleFrom(GameObject.Find("PromptTier"), iTween.Hash("scale", new Vector3(0.001f, 0.001f, 0.001f), "time", 0.6f));
					
					GameObject.Find("FundoTier").GetComponent<UITexture>().mainTexture = Resources.Load( "FundosTiers/FUNDOTIER" + qualTier) as Texture;
					
					if( int.Parse(qualTier) > PlayerPrefs.GetInt("tier") ) {
						GameObject.Find("FundoTierLente").transform.localScale = new Vector3(1,1,1);
					} else {
						GameObject.Find("FundoTierLente").transform.localScale = new Vector3(0,0,0);
					}
					
					iTween.MoveTo(GameObject.Find("NomeTier"), iTween.Hash("position",new Vector3(-600, 208.7f, 0), "islocal", true, "time", 0.3f));
					iTween.MoveTo(GameObject.Find("FundoTier"), iTween.Hash("position", new Vector3(0, 30.1f, 23), "time", 0.3f, "islocal", true, "onComplete", "troca", "oncompletetarget", gameObject));
					iTween.MoveTo(GameObject.Find("FundoTierLente"), iTween.Hash("position", new Vector3(0, 0, 16), "time", 0.3f, "islocal", true));
					
				}
				
			} else if( int.Parse(qualTier) < int.Parse(GameObject.Find("Main Camera").GetComponent<carregaTier>().tierAtual ) ) {
				
				if( GameObject.Find("FundoTier").transform.localPosition.x == 0 ) {
				
					// Going down, the incoming panel is parked at -768 and the outgoing one moves
					// to +768, the reverse of the upward slide.
					GameObject.Find("FundoTierRepo").transform.localPosition = new Vector3(-768, 30.1f, 23);
					GameObject.Find("FundoTierRepoLente").transform.localPosition = new Vector3(-768, 0, 16);
				
					iTween.MoveTo(GameObject.Find("FundoTier"), iTween.Hash("position", new Vector3(768, 30.1f, 22), "time", 0.3f, "islocal", true));
					iTween.MoveTo(GameObject.Find("FundoTierLente"), iTween.Hash("position", new Vector3(768, 0, 16), "time", 0.3f, "islocal", true));
					
					
					GameObject.Find("Complete2").GetComponent<carregaTexto>().TextoDinamico("tier" + tierAnterior);
					
					iTween.ScaleFrom(GameObject.Find("PromptTierRepo"), iTween.Hash("scale", new Vector3(0.001f, 0.001f, 0.001f), "time", 0.6f));
					
					
					
					GameObject.Find("FundoTierRepo").GetComponent<UITexture>().mainTexture = Resources.Load( "FundosTiers/FUNDOTIER" + qualTier) as Texture;
					
					if( int.Parse(qualTier) > PlayerPrefs.GetInt("tier") ) {
						GameObject.Find("FundoTierRepoLente").transform.localScale = new Vector3(1,1,1);
					} else {
						GameObject.Find("FundoTierRepoLente").transform.localScale = new Vector3(0,0,0);
					}
					
					iTween.MoveTo(GameObject.Find("NomeTier"), iTween.Hash("position",new Vector3(-600, 208.7f, 0), "islocal", true, "time", 0.3f));
					iTween.MoveTo(GameObject.Find("FundoTierRepo"), iTween.Hash("position", new Vector3(0, 30.1f, 23), "time", 0.3f, "islocal", true, "onComplete", "troca", "oncompletetarget", gameObject));
					iTween.MoveTo(GameObject.Find("FundoTierRepoLente"), iTween.Hash("position", new Vector3(0, 0, 16), "time", 0.3f, "islocal", true));
					
				} else {
					
					GameObject.Find("FundoTier").transform.localPosition = new Vector3(-768, 30.1f, 23);
					GameObject.Find("FundoTierLente").transform.localPosition = new Vector3(-768, 0, 16);
					
					iTween.MoveTo(GameObject.Find("FundoTierRepo"), iTween.Hash("position", new Vector3(768, 30.1f, 22), "time", 0.3f, "islocal", true));
					iTween.MoveTo(GameObject.Find("FundoTierRepoLente"), iTween.Hash("position", new Vector3(768, 0, 16), "time", 0.3f, "islocal", true));
					
					GameObject.Find("Complete1").GetComponent<carregaTexto>().TextoDinamico("tier" + tierAnterior);
					
					iTween.ScaleFrom(GameObject.Find("PromptTier"), iTween.Hash("scale", new Vector3(0.001f, 0.001f, 0.001f), "time", 0.6f));
					
					GameObject.Find("FundoTier").GetComponent<UITexture>().mainTexture = Resources.Load( "FundosTiers/FUNDOTIER" + qualTier) as Texture;
					
					if( int.Parse(qualTier) > PlayerPrefs.GetInt("tier") ) {
						GameObject.Find("FundoTierLente").transform.localScale = new Vector3(1,1,1);
					} else {
						GameObject.Find("FundoTierLente").transform.localScale = new Vector3(0,0,0);
					}
					
					iTween.MoveTo(GameObject.Find("NomeTier"), iTween.Hash("position",new Vector3(-600, 208.7f, 0), "islocal", true, "time", 0.3f));
					iTween.MoveTo(GameObject.Find("FundoTier"), iTween.Hash("position", new Vector3(0, 30.1f, 23), "time", 0.3f, "islocal", true, "onComplete", "troca", "oncompletetarget", gameObject));
					iTween.MoveTo(GameObject.Find("FundoTierLente"), iTween.Hash("position", new Vector3(0, 0, 16), "time", 0.3f, "islocal", true));
					
				}
				
			} else if( int.Parse(qualTier) == int.Parse(GameObject.Find("Main Camera").GetComponent<carregaTier>().tierAtual) ) {
				// Choosing the current tier animates nothing and only re-enables dragging.
				GameObject.Find("PanelMeio").GetComponent<UIDraggablePanel>().enabled = true;
			}
				
		}
			
	}
	
	/// <summary>
	/// Called by iTween after the slide. It finishes the tier change, and `tierAtual` is updated
	/// only here, so it keeps the old value while the slide runs.
	/// </summary>
	IEnumerator troca () {
		
		
		// The click clip is loaded again on every change and played at volume 0.5 and pitch 1.
		audioClip = Resources.Load("Audio/UI/botao", typeof(AudioClip)) as AudioClip;
		NGUITools.PlaySound(audioClip, 0.5f, 1f);
		
		// This frees assets nothing references any more, such as a background texture just
		// replaced in `OnSlide`.
		Resources.UnloadUnusedAssets();

		GameObject.Find("Main Camera").GetComponent<carregaTier>().tierAtual = qualTier;
		
		// A `qualTier` outside "1" to "6" leaves the label unchanged and clicks no button.
		switch(qualTier) {
		case "1":
			GameObject.Find("NomeTier").GetComponent<UILabel>().text = "Town";
			
			// The ?2 button is clicked when both keys of this tier equal -1, whatever the saved
			// tier. Otherwise a button is clicked only if the saved tier reaches this one: ?4 when
			// `controleFase` equals this tier, else ?1. For example, `controleFase` 2 on tier 2
			// clicks Botao24.
			if( PlayerPrefs.GetInt("smallGigs") == -1 && PlayerPrefs.GetInt("demoCD") == -1 ) {
				
				GameObject.Find("Botao12").GetComponent<jogarFase>().OnClick();
			
			} else if( PlayerPrefs.GetInt("tier") >= 1 ) {
				
				if( controleFase == 1 ) {
					GameObject.Find("Botao14").GetComponent<jogarFase>().OnClick();
				} else {
					GameObject.Find("Botao11").GetComponent<jogarFase>().OnClick();
				}
			}
			break;
		case "2":
			GameObject.Find("NomeTier").GetComponent<UILabel>().text = "Big City";
			
			if( PlayerPrefs.GetInt("cityShows") == -1 && PlayerPrefs.GetInt("indieRec") == -1 ) {
				
				GameObject.Find("Botao22").GetComponent<jogarFase>().OnClick();
			
			} else if( PlayerPrefs.GetInt("tier") >= 2 ) {
				
				if( controleFase == 2 ) {
					GameObject.Find("Botao24").GetComponent<jogarFase>().OnClick();
				} else {
					GameObject.Find("Botao21").GetComponent<jogarFase>().OnClick();
				}
			}
			break;
		case "3":
			GameObject.Find("NomeTier").GetComponent<UILabel>().text = "Country";
			
			if( PlayerPrefs.GetInt("recordLabel") == -1 && PlayerPrefs.GetInt("tour") == -1 ) {
				
				GameObject.Find("Botao32").GetComponent<jogarFase>().OnClick();
			
			} else if( PlayerPrefs.GetInt("tier") >= 3 ) {
				
				if( controleFase == 3 ) {
					GameObject.Find("Botao34").GetComponent<jogarFase>().OnClick();
				} else {
					GameObject.Find("Botao31").GetComponent<jogarFase>().OnClick();
				}
			}
			break;
		case "4":
			GameObject.Find("NomeTier").GetComponent<UILabel>().text = "Continent";
			
			if( PlayerPrefs.GetInt("proShows") == -1 && PlayerPrefs.GetInt("videoClip") == -1 ) {
				
				GameObject.Find("Botao42").GetComponent<jogarFase>().OnClick();
			
			} else if( PlayerPrefs.GetInt("tier") >= 4 ) {
				
				if( controleFase == 4 ) {
					GameObject.Find("Botao44").GetComponent<jogarFase>().OnClick();
				} else {
					GameObject.Find("Botao41").GetComponent<jogarFase>().OnClick();
				}
			}
			break;
		case "5":
			GameObject.Find("NomeTier").GetComponent<UILabel>().text = "World";
			
			if( PlayerPrefs.GetInt("bigShows") == -1 && PlayerPrefs.GetInt("stadiumShows") == -1 ) {
				
				GameObject.Find("Botao52").GetComponent<jogarFase>().OnClick();
			
			} else if( PlayerPrefs.GetInt("tier") >= 5 ) {
				
				if( controleFase == 5 ) {
					GameObject.Find("Botao54").GetComponent<jogarFase>().OnClick();
				} else {
					GameObject.Find("Botao51").GetComponent<jogarFase>().OnClick();
				}
			}
			break;
		case "6":
			GameObject.Find("NomeTier").GetComponent<UILabel>().text = "Superstar";
			
			// Tier 6 has no pair of keys checked for -1, so it goes straight to the saved-tier
			// test.
			if( PlayerPrefs.GetInt("tier") >= 6 ) {
				
				if( controleFase == 6 ) {
					GameObject.Find("Botao64").GetComponent<jogarFase>().OnClick();
				} else {
					GameObject.Find("Botao61").GetComponent<jogarFase>().OnClick();
				}
			}
			break;
		}
	
		// The XML lookup is skipped when ObjCarregaXML is absent. Ids run "tier1" to "tier5", and
		// tier 6 uses "tiernovo6".
		if(GameObject.Find("ObjCarregaXML")) {
			
			GameObject objetoLingua = GameObject.Find("ObjCarregaXML");
			
			carregaXML xmlScript = objetoLingua.GetComponent<carregaXML>();
			
			if( int.Parse(qualTier) < 6 ) {
				textoTier = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='tier"+qualTier+"']/text").InnerText;
			} else {
				textoTier = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='tiernovo"+qualTier+"']/text").InnerText;
			}
			
			
			
		}
		
		
		// This brings the name label back on screen after its text has been set above.
		iTween.MoveTo(GameObject.Find("NomeTier"), iTween.Hash("position",new Vector3(0, 208.7f, 0), "islocal", true, "time", 0.3f));
	

		
		// Dragging stays off for 0.6 s more, so a new slide cannot start while the label and
		// prompt are still animating.
		yield return new WaitForSeconds(0.6f);
		GameObject.Find("PanelMeio").GetComponent<UIDraggablePanel>().enabled = true;

		
	}
}

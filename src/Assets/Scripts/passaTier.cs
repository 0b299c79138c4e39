/*
 * Handles the button that closes the tier-up prompt. When trocaTier is 1, it awards five stars and
 * raises the stored tier; at tier 6 it instead marks the game finished and starts the next stage
 * through the jogarFase component on Botao62. It then sets the character button's sprite from the
 * clashOfStars progress. Unless the game was finished, it recenters the tier grid on the new tier
 * and turns on that tier's five stage buttons. AbreHistoria builds the story card for the current
 * tier.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class passaTier : MonoBehaviour {

	public int trocaTier;
	private carregaXML xmlScript;
	private int virouJogo;
	public UISlicedSprite personagens;
	
	private void OnClick() {
		
		DestroyImmediate(GameObject.Find("PromptTiers"));
		
		personagens = GameObject.Find("Botao64Personagem").GetComponent<UISlicedSprite>();
		
		if(trocaTier == 1) {
			
			PlayerPrefs.SetInt("estrelas", (PlayerPrefs.GetInt("estrelas") + 5));
			
			// The tier stops at 6; a click at 6 finishes the game instead of raising the tier.
			if(PlayerPrefs.GetInt("tier") < 6) {
				PlayerPrefs.SetInt("tier", (PlayerPrefs.GetInt("tier") + 1));
			} else {
				virouJogo = 1;
				PlayerPrefs.SetInt("terminouJogoNovo", 1);
				
				GameObject.Find("Botao62").GetComponent<jogarFase>().OnClick();
			}
			
			// Read after the update, so this is the new tier, or still 6 when the game was
			// finished.
			int novoTier = PlayerPrefs.GetInt("tier");
			
			if(novoTier == 6) {
				personagens.enabled = true;
			}
			
			// Each clashOfStars value from 1 to 9 names a character for the button. If that is the
			// player's own character, BOB is shown instead. Other values leave the sprite
			// unchanged.
			switch(PlayerPrefs.GetInt("clashOfStars")) {
				case 1:
					if(PlayerPrefs.GetString("personagemJogador") != "AMY") {
						personagens.spriteName = "AMY";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 2:
					if(PlayerPrefs.GetString("personagemJogador") != "AXL") {
						personagens.spriteName = "AXL";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 3:
					if(PlayerPrefs.GetString("personagemJogador") != "AVRIL") {
						personagens.spriteName = "AVRIL";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 4:
					if(PlayerPrefs.GetString("personagemJogador") != "DAVE") {
						personagens.spriteName = "DAVE";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 5:
					if(PlayerPrefs.GetString("personagemJogador") != "IAN") {
						personagens.spriteName = "IAN";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 6:
					if(PlayerPrefs.GetString("personagemJogador") != "JAPA") {
						personagens.spriteName = "JAPA";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 7:
					if(PlayerPrefs.GetString("personagemJogador") != "LENNY") {
						personagens.spriteName = "LENNY";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 8:
					if(PlayerPrefs.GetString("personagemJogador") != "KURT") {
						personagens.spriteName = "KURT";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 9:
					if(PlayerPrefs.GetString("personagemJogador") != "MICK") {
						personagens.spriteName = "MICK";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
			}
			
			if(virouJogo == 0) {
				
				GameObject.Find("Main Camera").GetComponent<carregaTier>().inicia = 1;
				
				GameObject.Find("GridTier").GetComponent<UICenterOnChild>().closest = GameObject.Find("Tier" + novoTier).transform;
				GameObject.Find("GridTier").GetComponent<UICenterOnChild>().Recenter();
			}
				
			if(GameObject.Find("ObjCarregaXML")) {
				GameObject objetoLingua = GameObject.Find("ObjCarregaXML");
				xmlScript = objetoLingua.GetComponent<carregaXML>();
			}
			
			if(virouJogo == 0) {
				// Enables the new tier's buttons by name. For tier 3 that is Botao31 to Botao35,
				// their Back sprites and Label31 to Label35; a second label such as Label312 is
				// optional.
				for(int i = 1; i <= 5; i++) {
					GameObject.Find("Botao" + PlayerPrefs.GetInt("tier") + i).collider.enabled = true;
					GameObject.Find("Botao" + PlayerPrefs.GetInt("tier") + i + "Back").GetComponent<UISlicedSprite>().enabled = true;
					GameObject.Find("Label" + PlayerPrefs.GetInt("tier") + i).GetComponent<UILabel>().enabled = true;
					if(GameObject.Find("Label" + PlayerPrefs.GetInt("tier") + i + "2")) {
						GameObject.Find("Label" + PlayerPrefs.GetInt("tier") + i + "2").GetComponent<UILabel>().enabled = true;
					}
				}
			}
			
		}
		
	}
	
	/// <summary>
	/// After 1 s, opens the story card for the current tier, always with its first challenge text.
	/// Tiers 2 to 5 set the FaseHistoria label; other tiers keep the prefab's text.
	/// </summary>
	private IEnumerator AbreHistoria() {
		yield return new WaitForSeconds(1f);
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
		
		GameObject.Find("ImagemHistoria").GetComponent<UISprite>().spriteName = "HISTORIA" + PlayerPrefs.GetInt("tier");
		GameObject.Find("IconeFaseHistoria").GetComponent<UISprite>().spriteName = "ICONEFASE" + PlayerPrefs.GetInt("tier");
		GameObject.Find("FraseHistoria").GetComponent<UILabel>().text = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='hist" + PlayerPrefs.GetInt("tier") + "-desafio1']/text").InnerText;
		GameObject.Find("NomeHistoria").GetComponent<UILabel>().text = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='hist-nome" + PlayerPrefs.GetInt("tier") + "']/text").InnerText;
		
		switch(PlayerPrefs.GetInt("tier")) {
			case 2:
				GameObject.Find("FaseHistoria").GetComponent<UILabel>().text = "BIG CITY";
				break;
			case 3:
				GameObject.Find("FaseHistoria").GetComponent<UILabel>().text = "COUNTRY";
				break;
			case 4:
				GameObject.Find("FaseHistoria").GetComponent<UILabel>().text = "CONTINENT";
				break;
			case 5:
				GameObject.Find("FaseHistoria").GetComponent<UILabel>().text = "WORLD";
				break;
		}
		
	}
	
	void completionHandler (string error, object result) {
	}
	
}

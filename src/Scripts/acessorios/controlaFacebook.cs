/*
 * On scene start, hides the Facebook connect button and coin offer when a session is already
 * valid. It hides just the coin offer once ganhouFace is stored.
 */
using UnityEngine;
using Prime31;

public class controlaFacebook : MonoBehaviour {


	// Use this for initialization
	void Start () {

			bool habilitado = FacebookCombo.isSessionValid();
			

				        if(habilitado){


				        	

					if(GameObject.Find("BotaoFace")){
						
						GameObject.Find("BotaoFace").GetComponent<UIButton>().isEnabled = false;
						GameObject.Find("FundoFace").GetComponent<UISprite>().enabled = false;
						GameObject.Find("FraseFace").GetComponent<UILabel>().enabled = false;
						
					}
					
					if(GameObject.Find("usarFotoFace")){
						
						GameObject.Find("usarFotoFace").GetComponent<UILabel>().enabled = false;
						
						
					}
					
					// GanhaMoedas is assumed to exist whenever GanhaIcone does.
					if(GameObject.Find("GanhaIcone")){

						GameObject.Find("GanhaIcone").GetComponent<UISprite>().enabled = false;
						GameObject.Find("GanhaMoedas").GetComponent<UILabel>().enabled = false;
					}
					
					
					
				}

					// The reward is one-time, so its offer stays hidden after ganhouFace is set
					// even when no session is valid.
					if(PlayerPrefs.HasKey("ganhouFace")){
						
						if(GameObject.Find("GanhaIcone")){
						GameObject.Find("GanhaIcone").GetComponent<UISprite>().enabled = false;
						GameObject.Find("GanhaMoedas").GetComponent<UILabel>().enabled = false;
						}

					}

	}
	


}

/*
 * Handles confirming the Facebook connect prompt. It grants a one-time star reward and achievement
 * count, hides the Facebook offers on whichever screen is open, and shrinks the prompt. After the
 * prompt closes, a valid session reopens the follow-up prompt of the character screen or the
 * options screen.
 */
using UnityEngine;
using Prime31;

public class conectadoFacebook : MonoBehaviour {
	
	void OnClick () {


		// ganhouFace makes the star reward happen only once while the key exists.
		if(!PlayerPrefs.HasKey("ganhouFace")){

					PlayerPrefs.SetInt("ganhouFace",1);

					PlayerPrefs.SetInt("estrelas",PlayerPrefs.GetInt("estrelas")+1);
					PlayerPrefs.SetInt("statsEstrelas",PlayerPrefs.GetInt("statsEstrelas")+1);

					// rl11 is set whether or not the unlock was sent, so contagemAchievs grows
					// only once.
					if(!PlayerPrefs.HasKey("rl11")){

								 if(PlayGameServices.isSignedIn()){
					
					
					PlayGameServices.unlockAchievement( "ACHIEVEMENT_ID_PLACEHOLDER", true );
					
					
				}
				
					PlayerPrefs.SetInt("rl11",1);
					PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);


					}
		}
			if(GameObject.Find("BotaoFace")){
		
			GameObject.Find("BotaoFace").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("FundoFace").GetComponent<UISprite>().enabled = false;
			GameObject.Find("FraseFace").GetComponent<UILabel>().enabled = false;
			
			}
			
			if(GameObject.Find("GanhaMoedas")){
				
				GameObject.Find("GanhaIcone").GetComponent<UISprite>().enabled = false;
				GameObject.Find("GanhaMoedas").GetComponent<UILabel>().enabled = false;
				
				
			}
			
				if(GameObject.Find("usarFotoFace")){

								GameObject.Find("usarFotoFace").GetComponent<UILabel>().enabled = false;
								

				}

				if(GameObject.Find("Free3")){
				
							// The Free3 entry is locked, greyed and shown without a price.
							GameObject.Find("Free3").collider.enabled = false;
							GameObject.Find("BackgroundF3").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
							GameObject.Find("ValorFree3").GetComponent<UILabel>().text = "-";
				
						}

		
			
			// FechaPrompt runs when the 0.5 s shrink completes.
			iTween.ScaleTo( GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", this.gameObject ) );

	}
	
		
		/// <summary>
		/// usarFotoFace and FaceOpcoes tell which screen is open and so which follow-up prompt to
		/// show.
		/// </summary>
		void FechaPrompt(){
			
			DestroyImmediate (GameObject.Find("PromptPadrao"));

			Resources.UnloadUnusedAssets();

			bool habilitado = FacebookCombo.isSessionValid();


				if(habilitado &&  GameObject.Find("usarFotoFace")){

				
												GameObject.Find("Camera").GetComponent<qualPersonagem>().AbrePrompt();

				}
				
				
				if(habilitado &&  GameObject.Find("FaceOpcoes")){

				
												GameObject.Find("Idioma").GetComponent<botoesOpcoes>().AbrePrompt();

				}

							

		}
	
}

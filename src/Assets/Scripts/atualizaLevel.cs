using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Shows the level and a progress bar computed from the "nivel" points, and announces each new
/// level once.
/// </summary>
public class atualizaLevel : MonoBehaviour {
	
	private int level;
	private int	pct;
	private int numLevel;
	
	//passa som do 'por cima'
	private AudioClip audioClip;
	
	//confere variavel script 'somaPontos'
	public somaPontos objPontos;

	void Start () {
		
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		
		level = PlayerPrefs.GetInt("nivel");
		
		//cria a variavel de controle de level up primeira vez
		if(!PlayerPrefs.HasKey("controleLevel")){
			
			PlayerPrefs.SetInt("controleLevel",0);
			
		}
		
		//arredondar em baixo
		numLevel = (int)Mathf.Floor(level / 1000f);
		
		GameObject.Find ("NumLevel").GetComponent<UILabel>().text = numLevel.ToString();
		
		// controleLevel holds the highest level already announced, so the banner appears only once
		// per level.
		if(numLevel > PlayerPrefs.GetInt("controleLevel")){
			
			PlayerPrefs.SetInt("controleLevel",numLevel);
			
			StartCoroutine(BannerLevelUp(numLevel));
			
		}else{			
			
			// An interstitial is considered only when no level-up happened on this load. It also
			// needs no "compra" key, a Balao object and tutorial step 14 or later.
			if(objPontos.mostraAds == 1){	
				if(!PlayerPrefs.HasKey("compra") && GameObject.Find("Balao") && PlayerPrefs.GetInt("tutorial") >= 14){
	
						if (Heyzap.HZInterstitialAd.isAvailable()){
							Heyzap.HZInterstitialAd.show();
						}
						
						// fetch runs whether or not an ad was shown.
						Heyzap.HZInterstitialAd.fetch();
				
				}
				
				// The flag is cleared even when nothing was shown, so each request is used once.
				objPontos.mostraAds = 0;
			}
		}
		
		//setPCT
		pct = (int)((level*75)/1000f);
		pct = pct - (numLevel * 75);
		
		transform.localScale = new Vector3(pct,12,1);
		
		if(GameObject.Find("Balao")){
			
			Heyzap.HZInterstitialAd.AdDisplayListener listener = null;
			listener = delegate(string adState, string adTag)
			{
			    // ad states -- "fetch_ad" "fetch_failed" "available" "not_available" "show" "hide" "click" "hide" "failed" "no_sdk" "audio_starting" "audio_finished" "impression" "incentivized_result_complete" 
			    // "incentivized_result_incomplete" "request_allowed" "rate_limited" "rate_limited_done" "game_over" "level_over" "grayscale_started" "grayscale_done" "shake" "flip" "aborted" "error" "retry"
				
				if(adState.Equals("show")) {
					
					listener = null;
				}
				
				// Game sound is muted while the ad plays audio.
				if(adState.Equals("audio_starting")){
					AudioListener.volume = 0;
				}
				
				if(adState.Equals("audio_finished")) {
					// A missing volume key counts as sound on, and the volume returns to 0.5 after
					// the ad audio or a click.
					if(!PlayerPrefs.HasKey("volume") || PlayerPrefs.GetInt("volume") != 0){
						AudioListener.volume = 0.5f;
					}
				}
				if(adState.Equals("click")){
					if(!PlayerPrefs.HasKey("volume") || PlayerPrefs.GetInt("volume") != 0){
						AudioListener.volume = 0.5f;
					}
				}
				
			};
			
			// you can set your ad display listener after declaring it above
			Heyzap.HZInterstitialAd.setDisplayListener(listener);
			
		}
		
	}
	
	/// <summary>
	/// The label first shows the previous level and switches to qualLevel once the star animation
	/// has ended.
	/// </summary>
	IEnumerator BannerLevelUp(int qualLevel){
		
		
		yield return new WaitForSeconds(0.2f);
		
		// cria banner ------------------------------------------------------
		
		GameObject promptFilho = Instantiate(Resources.Load("UI/PromptLevelUp")) as GameObject;
		
		promptFilho.name = "PromptLevelUp";
	
		promptFilho.transform.parent = GameObject.Find("Camera").transform; // significa que it's like in the inspector here for the parent GameObject
	
		promptFilho.transform.localPosition = new Vector3(0,0,-350); // absolutely no science, just use trial and error to make sure it's positioned right for your parent GameObject and camera
        promptFilho.transform.localScale = new Vector3(1,1,1);
		
 		// Para animação grow efeito pulo de caixa ------------------------------------------------------
		GameObject.Find ("PanelPontos").transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
		
		GameObject.Find ("EstrelaPLU").transform.localScale = new Vector3 (0.01f, 0.01f, 0.01f);
		
		GameObject.Find ("LevelPLU").GetComponent<UILabel>().text = (qualLevel-1).ToString();
		
		iTween.ScaleTo (GameObject.Find("PanelPontos"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.7, "easetype", "easeOutBack"));
		
		yield return new WaitForSeconds(0.1f);
		 
		// Ativar partículas fogo
		
		GameObject.Find ("Flame").particleEmitter.emit = true;
		
		// SOM ------------------------------------------------------
		
		audioClip = Resources.Load("Audio/LevelSom", typeof(AudioClip)) as AudioClip;
		NGUITools.PlaySound(audioClip, 0.9f, 1f);
		
		// The emitter stays on for a single frame, which gives one burst of flame.
		yield return null;
		
		GameObject.Find ("Flame").particleEmitter.emit = false;
		
		//Animação estrela
											  
		iTween.ScaleTo (GameObject.Find("EstrelaPLU"), iTween.Hash ("scale", new Vector3 (176f, 176f, 176f), "islocal", true, "time", 0.5, "easetype", "easeOutBack"));
		
		// This waits for the 0.5 s star tween plus a margin.
		yield return new WaitForSeconds(0.7f);
		
		//Animação estrela FIM																  
		
		GameObject.Find ("LevelPLU").GetComponent<UILabel>().text = qualLevel.ToString();

	}
}

using UnityEngine;
using System;
using System.Xml.Serialization;
using Heyzap;

/// <summary>
/// Shows an incentivized ad on click. A completed ad brings the next stamina refill 400 s closer.
/// </summary>
public class energiaViaFacebook : MonoBehaviour {

   	private DateTime agora;						
	private DateTime tempo;						
	private float diferenca;
	
   	private carregaXML xmlScript;
	
	private HZIncentivizedAd.AdDisplayListener listener;

	void OnDisable() {
		listener = null;
	}
	
	void Awake(){
		
		GameObject.Find("Trava").transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		GameObject.Find("DiscoTrava").transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		
		listener = delegate(string adState, string adTag)
		{
		};
		
		// unregister the listener
		listener = null;
		
	}
	
	void OnClick(){
		
		listener = delegate(string adState, string adTag)
		{
		};
		
		// unregister the listener
		listener = null;
		
		listener = delegate(string adState, string adTag)
		{
			// ad states -- "fetch_ad" "fetch_failed" "available" "not_available" "show" "hide" "click" "hide" "failed" "no_sdk" "play_sound"      
			// "incentivize" "audio_finished" "audio_starting" "impression" "incentivized_result_complete" "incentivized_result_incomplete" "request_allowed" 
			// "rate_limited" "rate_limited_done" "game_over" "level_over" "grayscale_started" "grayscale_done" "shake" "flip" "aborted" "error" "retry"
			
			if(adState.Equals("audio_starting")){
				// Game audio is muted while the ad plays and set back to 0.5 afterwards, unless
				// the saved volume is 0.
				AudioListener.volume = 0;
			}
			
			if(adState.Equals("audio_finished")) {
				if(!PlayerPrefs.HasKey("volume") || PlayerPrefs.GetInt("volume") != 0){
					AudioListener.volume = 0.5f;
				}
			}
			if(adState.Equals("click")){
				if(!PlayerPrefs.HasKey("volume") || PlayerPrefs.GetInt("volume") != 0){
					AudioListener.volume = 0.5f;
				}
			}
			
			if(adState.Equals("incentivized_result_complete")) {
				
				// Only below 10 stamina. estaminaTempo must then exist in this format, or
				// ParseExact throws.
				if(PlayerPrefs.GetInt("estamina") < 10){
						
						//controle tempo da stamina
						agora = DateTime.Now;
						
						tempo = DateTime.ParseExact(PlayerPrefs.GetString("estaminaTempo"), "dd/MM/yyyy-HH:mm:ss", null, System.Globalization.DateTimeStyles.None);
						
						// Rounds the remaining seconds up and subtracts 400, e.g. 1000.2 s left
						// becomes 601. The result may be negative, giving a past time.
						diferenca = Mathf.Ceil((float) tempo.Subtract(agora).TotalSeconds) - 400;

						PlayerPrefs.SetString("estaminaTempo", (DateTime.Now.AddSeconds(diferenca).ToString("dd/MM/yyyy-HH:mm:ss")));
						
				}
					
				if(GameObject.Find("Retry")){
					GameObject.Find("Retry").collider.enabled = true;
				}
				
				if(GameObject.Find("PlanoControle")){
					GameObject.Find("PlanoControle").collider.enabled = false;
				}
					
				if(!PlayerPrefs.HasKey("volume") || PlayerPrefs.GetInt("volume") != 0){
					AudioListener.volume = 0.5f;
				}
				
				// unregister the listener
				listener = null;
			}
			
		};
		
		// you can set your ad display listener after declaring it above
		HZIncentivizedAd.setDisplayListener(listener);
		
		// Check whether an ad is ready to be shown
		if(HZIncentivizedAd.isAvailable()) {
			// it's ready, let's show the incentivized ad!
			HZIncentivizedAd.show();
			
			// Begin fetching the next ad
			HZIncentivizedAd.fetch();
		}
		
	}
	
}

/*
 * Handles buttons that each grant one free star for an outside action: a store review (Free1),
 * opening the social page (Free2) and sending an SMS invite (Free4). Saved PlayerPrefs flags
 * record which rewards were taken, and Start reads them to grey out or blank the matching buttons.
 * Free3's look comes only from the "IdFace" and "ganhouFace" flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class botoesFreeStars : MonoBehaviour {
	
	/// <summary>
	/// Set by OnApplicationPause, so OpenFacebookPage can tell whether opening the app link sent
	/// the game to the background.
	/// </summary>
	bool leftApp = false;
	
	void Start () 
	{
		// A taken reward shows as a disabled, half-grey button with its value text and star icon
		// hidden.
		if(PlayerPrefs.HasKey("fezReview"))
		{
			GameObject.Find("Free1").collider.enabled = false;
			GameObject.Find("BackgroundF1").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1);
			GameObject.Find ("ValorFree1").GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("EstrelaF1").GetComponent<UISprite>().enabled = false;
		}
		
		if(PlayerPrefs.HasKey("curtiuFace"))
		{
			GameObject.Find("Free2").collider.enabled = false;
			GameObject.Find("BackgroundF2").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1);
			GameObject.Find ("ValorFree2").GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("EstrelaF2").GetComponent<UISprite>().enabled = false;
		}
		
		if(PlayerPrefs.HasKey("IdFace"))
		{
			GameObject.Find("Free3").collider.enabled = false;
			GameObject.Find("BackgroundF3").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1);
			GameObject.Find ("ValorFree3").GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("EstrelaF3").GetComponent<UISprite>().enabled = false;
		}
		
		// "ganhouFace" only hides the value and the star; it leaves the Free3 button clickable and
		// its colour unchanged.
		if(PlayerPrefs.HasKey("ganhouFace"))
		{
			GameObject.Find ("ValorFree3").GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("EstrelaF3").GetComponent<UISprite>().enabled = false;
		}
		
		if(PlayerPrefs.HasKey("mandouSms"))
		{
			GameObject.Find ("ValorFree4").GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("EstrelaF4").GetComponent<UISprite>().enabled = false;
		}
	}
	
	void OnClick()
	{
		switch(name)
		{
		case "Free1":	
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.Quanevio.RockLife");
			// Free1 pays without checking its flag. The collider disabled just below stops a
			// second click on this screen, and Start disables it on later visits.
			PlayerPrefs.SetInt("fezReview", 1);
			GameObject.Find("Free1").collider.enabled = false;
			GameObject.Find("BackgroundF1").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1);
			GameObject.Find ("ValorFree1").GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("EstrelaF1").GetComponent<UISprite>().enabled = false;
			PlayerPrefs.SetInt("estrelas",PlayerPrefs.GetInt("estrelas")+1);
			PlayerPrefs.SetInt("statsEstrelas", PlayerPrefs.GetInt("statsEstrelas")+1);
			break;	
		
		case "Free2":
			StartCoroutine("OpenFacebookPage");
			break;

		case "Free4":

			if(EtceteraAndroid.isSMSComposerAvailable())
			{
				EtceteraAndroid.showSMSComposer("Your time to be a rock star has come! Play Rock Life! https://play.google.com/store/apps/details?id=com.Quanevio.RockLife");
			}
			
			GameObject.Find ("ValorFree4").GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("EstrelaF4").GetComponent<UISprite>().enabled = false;
			
			// The SMS composer can open on every click, but the star is paid only before
			// "mandouSms" is first set.
			if(!PlayerPrefs.HasKey("mandouSms"))
			{
				PlayerPrefs.SetInt("estrelas",PlayerPrefs.GetInt("estrelas")+1);
				PlayerPrefs.SetInt("statsEstrelas",PlayerPrefs.GetInt("statsEstrelas")+1);
			}
			
			PlayerPrefs.SetInt("mandouSms", 1);
			
			break;
		}
	}
	
	/// <summary>
	/// Tries the social app first, waits 0.2 s, and opens the web page only if no pause was seen in
	/// that time.
	/// </summary>
	IEnumerator OpenFacebookPage()
	{
		GameObject.Find("Free2").collider.enabled = false;
		
		Application.OpenURL ("fb://profile/000000000000000");

		if(!PlayerPrefs.HasKey("curtiuFace"))
		{
			PlayerPrefs.SetInt("estrelas",PlayerPrefs.GetInt("estrelas")+1);
			PlayerPrefs.SetInt("statsEstrelas",PlayerPrefs.GetInt("statsEstrelas")+1);
			
			GameObject.Find("Free2").collider.enabled = false;
			GameObject.Find("BackgroundF2").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1);
			GameObject.Find ("ValorFree2").GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("EstrelaF2").GetComponent<UISprite>().enabled = false;
		}
		
		PlayerPrefs.SetInt("curtiuFace", 1);
		
		PlayerPrefs.Save();
		
		yield return new WaitForSeconds (0.2f);
		
		// A pause during the wait means the app link took the user away, so the web page is
		// skipped and the flag is cleared for the next try.
		if(leftApp == true)
		{
			leftApp = false;
		}
		
		else
		{
			Application.OpenURL ("https://www.facebook.com/RockLifeGame");
		}
	}
	
	void OnApplicationPause()
	{
		leftApp = true;
	}
}

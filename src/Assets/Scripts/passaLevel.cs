/*
 * On click, adds one to estrelas and statsEstrelas and fires the Flame1 particles for a single
 * frame. When somaPontos.mostraAds is 1 and no compra key is saved, it may show an interstitial
 * ad, and then clears the flag. Last, it removes the level-up prompt.
 */
using UnityEngine;
using System.Collections;

public class passaLevel : MonoBehaviour
{
	public somaPontos objPontos;
	
	// Use this for initialization
	void Start ()
	{
		objPontos = GameObject.Find ("ObjPontos").GetComponent<somaPontos> ();
	}
	
	void OnClick ()
	{
		StartCoroutine ("FechaLevel");
	}
	
	IEnumerator FechaLevel ()
	{
		PlayerPrefs.SetInt ("estrelas", PlayerPrefs.GetInt ("estrelas") + 1);
		PlayerPrefs.SetInt ("statsEstrelas", PlayerPrefs.GetInt ("statsEstrelas") + 1);
		GameObject.Find ("Flame1").particleEmitter.emit = true;
		yield return null;
		GameObject.Find ("Flame1").particleEmitter.emit = false;
		yield return new WaitForSeconds (0.5f);
		
		if (objPontos.mostraAds == 1) {
			if (PlayerPrefs.HasKey ("compra") == false) {
				if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				}
				// A new ad is fetched after each show attempt, whether or not one was shown.
				Heyzap.HZInterstitialAd.fetch ();
			}
			objPontos.mostraAds = 0;
		}
		yield return new WaitForSeconds (0.1f);
		DestroyImmediate (GameObject.Find ("PromptLevelUp"));
	}
}

/*
 * Starts the purchase, ad and Play Games services when the object starts, and saves the player id
 * each time Play Games authentication succeeds. OnEnable and OnDisable pair the event
 * subscription, so the handler is removed while the component is disabled.
 */
using System;
using UnityEngine;
using Heyzap;
using Prime31;

public class iniciaGC : MonoBehaviour {
	
	void OnEnable(){
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
	}
	
	void OnDisable(){
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
	}
	
	// guarda o id do jogador no Play Games, que o Stats e o multiplayer procuram no ranking
	void authenticationSucceededEvent(string idJogador){
		// The id is overwritten on every successful authentication.
		PlayerPrefs.SetString("idGC", idJogador);
	}
	
	// Use this for initialization
	void Start () {
		String encodedPubKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

		IAP.init(encodedPubKey);

		string[] consumableKeys = new string[] {
			"csh01a", "csh02a", "csh03a", "csh04a", "csh05a",
			"csh06a", "gld01a", "gld02a", "gld03a", "gld04a",
			"gld05a", "gld06a",	"spr001"
		};

		string[] nonConsumableKeys = new string[] {
			"csh01a", "csh02a", "csh03a", "csh04a",
			"csh05a", "csh06a", "gld01a", "gld02a",
			"gld03a", "gld04a", "gld05a", "gld06a",
			"spr002"
		};
		
		// Product data is requested for both key lists, and the callback only logs the returned
		// list.
		IAP.requestProductData(nonConsumableKeys, consumableKeys, (productList) =>
		                       {
			Utils.logObject(productList);
		});

		HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

		// The toast settings are applied before authenticate, the same order the sign-in button
		// uses.
		PlayGameServices.setAchievementToastSettings(GPGToastPlacement.TopCenter, 50);
		PlayGameServices.authenticate();
	}
}

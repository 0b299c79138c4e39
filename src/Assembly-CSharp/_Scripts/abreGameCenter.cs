/*
 * Shows Google Play Games achievements on click, trying silent sign-in first when needed; the
 * authentication-success handler then shows them.
 */
using UnityEngine;
using System.Xml.Serialization;
using Prime31;

public class abreGameCenter : MonoBehaviour {
	
	void OnDisable()
	{
	 GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;	
	}
	
	void OnClick () {
	 
	 	// Removing before adding keeps repeated clicks from registering the handler more than
	 	// once.
	 	GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
	 	GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		if(PlayGameServices.isSignedIn())
			PlayGameServices.showAchievements();
		else {
			PlayGameServices.setAchievementToastSettings(GPGToastPlacement.Top,50);
			PlayGameServices.attemptSilentAuthentication();
		}

	}
	
	void authenticationSucceededEvent( string param1 )
	{
		PlayGameServices.showAchievements();
	}
}

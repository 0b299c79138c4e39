/*
 * On click, shows the leaderboard if the player is signed in to Play Games; otherwise it sets the
 * toast placement and tries a silent sign-in.
 */
using UnityEngine;
using Prime31;

public class abreLeaderboards : MonoBehaviour
{
	void OnDisable ()
	{
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
	}

	void OnClick ()
	{
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		if (PlayGameServices.isSignedIn ()) {
			PlayGameServices.showLeaderboard ("YOUR_LEADERBOARD_ID");
		} else {
			PlayGameServices.setAchievementToastSettings (GPGToastPlacement.Top, 50);
			PlayGameServices.attemptSilentAuthentication ();
		}
	}

	/// <summary>
	/// This handler is empty, so a successful silent sign-in does not open the leaderboard; the
	/// player has to click again.
	/// </summary>
	private void authenticationSucceededEvent (string param)
	{
	}
}

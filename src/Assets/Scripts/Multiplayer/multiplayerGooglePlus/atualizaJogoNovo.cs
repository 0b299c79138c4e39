/*
 * Button handler that leaves the current multiplayer room, then loads the Tiers scene.
 */
using UnityEngine;

public class atualizaJogoNovo : MonoBehaviour {
	
	
	void OnClick () {
		Prime31.GPGMultiplayer.leaveRoom();
		Application.LoadLevel("Tiers");
	}
	
}

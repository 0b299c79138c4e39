/*
 * On click, leaves the multiplayer room and returns to the Tiers scene.
 */
using UnityEngine;

public class cancelaMultiplayerNovo : MonoBehaviour {
	
	void OnClick () {
		Prime31.GPGMultiplayer.leaveRoom();
		Application.LoadLevel("Tiers");
	}
	
}

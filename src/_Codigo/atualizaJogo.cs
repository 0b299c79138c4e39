/*
 * Clicking leaves the multiplayer room, then loads the Tiers scene.
 */
using UnityEngine;
using Prime31;

public class atualizaJogo : MonoBehaviour {
	
	void OnClick(){		
		GPGMultiplayer.leaveRoom();
		Application.LoadLevel("Tiers");
	}
}

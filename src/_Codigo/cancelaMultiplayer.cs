/*
 * On click, leaves the multiplayer room and returns to Tiers.
 */
using UnityEngine;
using Prime31;

public class cancelaMultiplayer : MonoBehaviour {
	
	void OnClick(){		
		GPGMultiplayer.leaveRoom();
		Application.LoadLevel("Tiers");
	}
}

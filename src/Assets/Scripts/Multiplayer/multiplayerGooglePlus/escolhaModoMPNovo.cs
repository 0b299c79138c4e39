/*
 * Handles the two match-mode buttons by object name. Randomico starts a random match search with a
 * 60-second countdown, and Amigo opens the player selector.
 */
using UnityEngine;

public class escolhaModoMPNovo : MonoBehaviour {
	void Start () {
		if(this.name == "Amigo"){
			this.collider.enabled = false;
			transform.localScale = Vector3.zero;
		}
	}
	
	public void OnClick () {
		if(this.name == "Randomico"){
			GameObject.Find("PanelProcurando").transform.localScale = new Vector3(1,1,1);
			GameObject.Find("PanelEscolha").transform.localScale = new Vector3(.001f,.001f,1);
			Prime31.GPGMultiplayer.createRoomProgrammatically(1,1,0,1);
			// The timer and its label both reset to 60 before verificaMPNovo's cronometro ticks
			// each second.
			GameObject.Find("Main Camera").GetComponent<verificaMPNovo>().tempo=60;
			GameObject.Find("Tempo").GetComponent<UILabel>().text="60";
			GameObject.Find("Main Camera").GetComponent<verificaMPNovo>().InvokeRepeating("cronometro", 1, 1);
		}
		if(this.name == "Amigo"){
			Prime31.GPGMultiplayer.showPlayerSelector(1,1,1);
		}
	}
}

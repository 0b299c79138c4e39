/*
 * On press, shrinks and disables this button and starts slow motion through SongPlayer.Lento.
 * After a set time it calls Normal to end it.
 */
using UnityEngine;
using System.Collections;

public class bulletTime : MonoBehaviour {
	
	protected SongPlayer Player;
	
	void OnPress (bool isDown) {
		if (isDown){
			
			iTween.ScaleTo(gameObject, iTween.Hash("scale",new Vector3 (0.001f,0.001f,0.001f),"time",0.3f));
			collider.enabled = false;
			
			Player = GameObject.Find ("Guitar").GetComponent<SongPlayer>();
			Player.Lento();
			
			StartCoroutine ("VoltaNormal");
			
		}
	}
	
	IEnumerator VoltaNormal(){
		
		// Duration is pedaisPontos divided by ten, so 30 gives 3 s. WaitForSeconds counts scaled
		// time, so at timeScale 0.5 this lasts twice as long in real time.
		float tempo = PlayerPrefs.GetInt("pedaisPontos")/10.0f;
		
		iTween.ScaleTo(GameObject.Find("BonusPedal"),iTween.Hash("scale",new Vector3 (0.5f,4.05f,4.058f),"time",tempo, "easetype","easeInQuart"));
		
		yield return new WaitForSeconds(tempo);
		
		Player.Normal();
		
	}
}

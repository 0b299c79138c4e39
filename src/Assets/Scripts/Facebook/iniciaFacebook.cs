/*
 * Initialises the Facebook plugin when the scene starts. If a session is already valid, it
 * disables the Facebook button and hides its art, and it also hides the reward icon and coin label
 * once PlayerPrefs holds the reward key.
 */
using UnityEngine;
using System.Xml.Serialization;
using Prime31;

public class iniciaFacebook : MonoBehaviour {

	void Awake()
	{
		FacebookCombo.init();

		bool sessaoValida = FacebookCombo.isSessionValid ();
	
		if (sessaoValida == true) {
		
			if (GameObject.Find ("BotaoFace")) {
				
				GameObject.Find ("BotaoFace").GetComponent<UIButton> ().isEnabled = false;
				
				GameObject.Find ("FundoFace").GetComponent<UISprite> ().enabled = false;
				GameObject.Find ("FraseFace").GetComponent<UILabel> ().enabled = false;
				GameObject.Find ("GanhaIcone").GetComponent<UISprite> ().enabled = false;
				GameObject.Find ("GanhaMoedas").GetComponent<UILabel> ().enabled = false;
				
			}
			
		}
		
		// Only the key's presence counts here, and these lookups run even when BotaoFace is
		// absent.
		if (PlayerPrefs.HasKey ("ganhouFace")) {
			
			GameObject.Find ("GanhaIcone").GetComponent<UISprite> ().enabled = false;
			GameObject.Find ("GanhaMoedas").GetComponent<UILabel> ().enabled = false;
			
		}

	}
}

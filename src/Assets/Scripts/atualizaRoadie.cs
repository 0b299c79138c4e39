using UnityEngine;

public class atualizaRoadie : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// The saved roadie name is upper-cased before use, so the atlas sprite names must be upper
		// case.
		GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("roadiesEmUso").ToUpper();
	
	}
}

/*
 * Once at start, shows the stored nomeBanda string on this label.
 */
using UnityEngine;

public class atualizaNomeBanda : MonoBehaviour {

	public string nomeTemporario;
	
	void Start () {
		
		GetComponent<UILabel>().text = PlayerPrefs.GetString("nomeBanda");
		
	}
}

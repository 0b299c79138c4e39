/*
 * Every frame, shows the estrelas PlayerPrefs value on this label.
 */
using UnityEngine;

public class atualizaEstrelas : MonoBehaviour {
	
	void Update () {
		GetComponent<UILabel>().text = PlayerPrefs.GetInt("estrelas").ToString ();
	}
}

/*
 * Every frame, shows the dinheiro PlayerPrefs value on this label.
 */
using UnityEngine;

public class atualizaDinheiro : MonoBehaviour {
	
	void Update () {
		GetComponent<UILabel>().text = PlayerPrefs.GetInt("dinheiro").ToString ();
	}
}

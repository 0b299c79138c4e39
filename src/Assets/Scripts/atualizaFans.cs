/*
 * Once at start, shows the encrypted fans value, default 0, plus "fans".
 */
using UnityEngine;


public class atualizaFans : MonoBehaviour {
		
	void Start () {
		GetComponent<UILabel>().text = (CryptoPlayerPrefs.GetInt ("fans", 0)).ToString () + " fans";
	}
		
}

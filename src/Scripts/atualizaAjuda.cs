/*
 * At start, puts the stored ajudaPro count in front of this label's text, and the fixed quantities
 * 5 and 9 in front of the Item1 and Item2 labels.
 */
using UnityEngine;

public class atualizaAjuda : MonoBehaviour {
	
	void Start () {
		GetComponent<UILabel>().text = PlayerPrefs.GetInt("ajudaPro").ToString() +" "+ GetComponent<UILabel>().text;
		
		GameObject.Find ("Item1").GetComponent<UILabel>().text = "5" +" "+ GameObject.Find ("Item1").GetComponent<UILabel>().text;
		GameObject.Find ("Item2").GetComponent<UILabel>().text = "9" +" "+ GameObject.Find ("Item2").GetComponent<UILabel>().text;
	}
	
}

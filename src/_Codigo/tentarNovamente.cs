/*
 * Retry button: resets the 30-second counter on the label and on verificaMPNovo, calls its Start
 * again, and swaps the retry panel for the searching panel.
 */
using UnityEngine;

public class tentarNovamente : MonoBehaviour {
	
	void OnClick(){
		GameObject.Find("Tempo").GetComponent<UILabel>().text = "30";
		GameObject.Find("Main Camera").GetComponent<verificaMPNovo>().tempo = 30;
		GameObject.Find("Main Camera").GetComponent<verificaMPNovo>().Start();
		GameObject.Find("PanelProcurando").transform.localScale = new Vector3(1, 1, 1);
		GameObject.Find("PanelTentar").transform.localScale = new Vector3(.01f, .01f, 1);
	}
}

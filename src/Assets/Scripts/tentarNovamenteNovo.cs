/*
 * When clicked, restarts the opponent search: resets the timer label and verificaMPNovo's tempo,
 * reruns its Start, and shows the searching panel instead of the retry panel.
 */
using UnityEngine;
public class tentarNovamenteNovo : MonoBehaviour {

	void OnClick ()
	{
		GameObject.Find("Tempo").GetComponent<UILabel>().text = "60";
		GameObject.Find("Main Camera").GetComponent<verificaMPNovo>().tempo = 30; 
	
		GameObject.Find("Main Camera").GetComponent<verificaMPNovo>().Start();
		GameObject.Find("PanelProcurando").transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject.Find("PanelTentar").transform.localScale = new Vector3(0.01f, 0.01f, 1);
	}
}

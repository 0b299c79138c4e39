/*
 * Once at start, writes a price into the "PrecoCompra" label, reading valorFinal from the
 * component on the "PromptAjuda" object rather than from this instance.
 */
using UnityEngine;

public class valorAjudaProfissional : MonoBehaviour {

	public int valorFinal;
	public int quantidadeFinal;

	// Use this for initialization
	void Start () {
	
		if(GameObject.Find ("PrecoCompra") != null)
		{
			GameObject.Find ("PrecoCompra").GetComponent<UILabel>().text = GameObject.Find ("PromptAjuda").GetComponent<valorAjudaProfissional>().valorFinal.ToString();
		}
	}
}

/*
 * On click, stores this button's valor and quantidade in the valorAjudaProfissional component on
 * "PromptAjuda", whose Start shows valorFinal as the price.
 */
using UnityEngine;

public class variaveisAjuda : MonoBehaviour {

	public int valor;
	public int quantidade;

	void OnClick()
	{
		GameObject.Find ("PromptAjuda").GetComponent<valorAjudaProfissional>().valorFinal = valor;
		GameObject.Find ("PromptAjuda").GetComponent<valorAjudaProfissional>().quantidadeFinal = quantidade;
	}
}

using UnityEngine;
using System.Collections;

// Fica no "ObjTelaLoading" e passa de uma tela para outra:
// leva para a tela "Loading", cujo carregaFase carrega a tela guardada em qualFase
public class telaLoading : MonoBehaviour {
	
	public string qualFase = "";
	public int minhaBanda;
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	
	IEnumerator carregaLoading () {
		Application.LoadLevel("Loading");
		yield break;
	}
}

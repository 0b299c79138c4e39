/*
 * Stores the clicked card's type and name on the shared carregaMusicos and picks the currency:
 * money when preco is positive, otherwise stars.
 */
using UnityEngine;

public class mudaMusico : MonoBehaviour {
	private variaveisMusicos componente;
	private carregaMusicos objeto;

	void OnClick () {
		componente = GetComponent<variaveisMusicos>();
		objeto = GameObject.Find("Main Camera").GetComponent<carregaMusicos>();
		objeto.tipoMusico = componente.tipoMusico;
		objeto.musico = componente.nome;
		if(componente.preco > 0){
			objeto.tipoMoeda = "CompraDinheiro";
		} else {
			objeto.tipoMoeda = "CompraEstrelas";
		}
	}
}

/*
 * Selects a manager item on click. It copies the item's type and name into carregaManagers and
 * picks money when preco is positive, stars otherwise.
 */
using UnityEngine;

public class mudaManager : MonoBehaviour {

	variaveisManagers componente;
	carregaManagers objeto;
	
	void OnClick () {
		componente = GetComponent<variaveisManagers>();
		objeto = GameObject.Find("Main Camera").GetComponent<carregaManagers>();
		objeto.tipoManager = componente.tipoManager;
		objeto.manager = componente.nome;
		if(componente.preco > 0) {
			objeto.tipoMoeda = "CompraDinheiro";
		} else {
			objeto.tipoMoeda = "CompraEstrelas";
		}
	}
}

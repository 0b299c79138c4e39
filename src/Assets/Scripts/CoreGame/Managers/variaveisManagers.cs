/*
 * Per-item data set in the inspector; a preco above zero selects money pricing, otherwise estrelas
 * are used.
 */
using UnityEngine;

public class variaveisManagers : MonoBehaviour {
	
	//Variáveis públicas
	public int id;
	public string tipoManager;
	public string nome;
	public string nomeJogo;
	public int preco;
	public int estrelas;
	public int tempo;
	public int pontos;
}

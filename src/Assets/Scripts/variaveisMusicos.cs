/*
 * Data for one musician card: id, type, names, prices, waiting time and points.
 */
using UnityEngine;

public class variaveisMusicos : MonoBehaviour {
	public int id;
	public string tipoMusico;
	public string nome;
	public string nomeJogo;
	public int preco; 
	public int estrelas;
	public int tempo;
	public int pontos;
}

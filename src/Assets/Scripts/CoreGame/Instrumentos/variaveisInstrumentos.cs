/*
 * Plain data holder for one instrument's shop values.
 */
using UnityEngine;

public class variaveisInstrumentos : MonoBehaviour {

	public int id;
	public string tipoInstrumento;
	public string nome;
	public string nomeJogo;
	public int preco;
	public int estrelas;
	public int tempo;
	public int pontos;
}

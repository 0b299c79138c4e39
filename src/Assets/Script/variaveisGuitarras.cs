/*
 * Holds the data for one guitar, set on the object. tempoGuitarras uses the length of cores to
 * count the colour objects it removes.
 */
using UnityEngine;

public class variaveisGuitarras : MonoBehaviour
{
	//Variáveis
	public int id;
	public string marca;
	public string nome;
	public string nomeJogo;
	public int preco;
	public int estrelas;
	public int tempo;
	public int skill;
	public int estilo;
	public int som;
	public int precisao;
	public int facilidade;
	public Color[] cores;
	public bool custom;
	public int tier;
}

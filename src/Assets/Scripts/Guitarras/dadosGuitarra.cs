using UnityEngine;

// Fica no "JaComprada": a posicao da guitarra comprada (nomeGuitarra1, nomeGuitarra2...)
public class dadosGuitarra : MonoBehaviour {
	
	public int posicao;
}

//Script usado para escolher o tipo de moeda da compra de uma guitarra
using UnityEngine;

public class tipoMoeda : MonoBehaviour
{
	//Variáveis
	public string tipoMoedaCompra;
	
	/// <summary>
	/// Copies this button's currency string onto carregaGuitarra on the Main Camera.
	/// </summary>
	private void OnClick()
	{
		//Muda tipo moeda
		GameObject.Find("Main Camera").GetComponent<carregaGuitarra>().tipoMoeda = tipoMoedaCompra;
	}
}

/*
 * Fills the purchase prompt on Start from the shown guitar's variaveisGuitarras: name, waiting
 * time, price and currency. carregaGuitarra.tipoMoeda picks money or stars.
 */
using UnityEngine;
using System;

public class promptGuitarras : MonoBehaviour
{
	private string tipoMoeda;
	private string nomeGuita;
	private variaveisGuitarras componente;
	
	void Start()
	{		
			
		tipoMoeda = GameObject.Find("Main Camera").GetComponent<carregaGuitarra>().tipoMoeda;
		nomeGuita = GameObject.Find("Main Camera").GetComponent<carregaGuitarra>().guitarraAtual;
		
		componente = GameObject.Find(nomeGuita + "PF").GetComponent<variaveisGuitarras>();
		
		// tempo is in seconds; for example, 3700 becomes "01:01:40". The text is appended to the
		// label's existing text.
		TimeSpan ts = TimeSpan.FromSeconds(componente.tempo);
		
		GameObject.Find("NomeGuitarraCompra").GetComponent<UILabel>().text = componente.nomeJogo;
		GameObject.Find("TempodeCompra").GetComponent<UILabel>().text = GameObject.Find("TempodeCompra").GetComponent<UILabel>().text + ts.ToString();
		
		// Any value other than "CompraDinheiro" is treated as a star purchase. Both cases put "$ "
		// before the amount.
		if(tipoMoeda == "CompraDinheiro")
		{			
			GameObject.Find("PrecoCompra").GetComponent<UILabel>().text = "$ " +  componente.preco.ToString();
			GameObject.Find("TipoDeCompra").GetComponent<UISprite>().spriteName = "DINHEIRO";
			GameObject.Find("BotaoDeCompra").GetComponent<UISlicedSprite>().spriteName = "COMPRA";
		}
		 
		else
		{ 			
			GameObject.Find("PrecoCompra").GetComponent<UILabel>().text = "$ " + componente.estrelas.ToString();
			GameObject.Find("TipoDeCompra").GetComponent<UISprite>().spriteName = "ESTRELA";
			GameObject.Find("BotaoDeCompra").GetComponent<UISlicedSprite>().spriteName = "COMPRAESTRELAS";
		}
	}
}

/*
 * Fills the sticker purchase prompt on start. The sticker named by carregaUpgrades.upgrade
 * supplies the cost, and carregaUpgrades.tipoMoeda chooses between the money price with money
 * sprites and the star cost with star sprites.
 */
using UnityEngine;

public class promptAdesivo : MonoBehaviour {



	private string tipoMoeda;
	private string adesivo;
	private variaveisProdutos componente;


	
	void Start () {


	



		tipoMoeda = GameObject.Find("Main Camera").GetComponent<carregaUpgrades>().tipoMoeda;
		adesivo = GameObject.Find("Main Camera").GetComponent<carregaUpgrades>().upgrade;
		
		componente = GameObject.Find(adesivo).GetComponent<variaveisProdutos>();
		// Any value other than CompraDinheiro is shown as a star purchase.
		if(tipoMoeda == "CompraDinheiro"){
			GameObject.Find("PrecoCompra").GetComponent<UILabel>().text = "$ "+ componente.preco;
			GameObject.Find("TipoDeCompra").GetComponent<UISprite>().spriteName = "DINHEIRO";
			GameObject.Find("BotaoDeCompra").GetComponent<UISlicedSprite>().spriteName = "COMPRA";
			
		}
		else{
			GameObject.Find("PrecoCompra").GetComponent<UILabel>().text = "$ "+componente.estrelas;
			GameObject.Find("TipoDeCompra").GetComponent<UISprite>().spriteName = "ESTRELA";
			GameObject.Find("BotaoDeCompra").GetComponent<UISlicedSprite>().spriteName = "COMPRAESTRELAS";
		}

	}
	
}

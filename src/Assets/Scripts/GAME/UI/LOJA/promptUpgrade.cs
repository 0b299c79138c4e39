/*
 * Fills the upgrade purchase prompt on start, for the next star level of the open shop on the
 * guitar in use. If that level already has a timed purchase recorded, the buy content is hidden.
 * Otherwise the prompt shows the skill, the upgrade name, the duration and the cost in the chosen
 * currency.
 */
using UnityEngine;
using System;
public class promptUpgrade : MonoBehaviour {
	

	private string tipoMoeda;
	private int numero;
	private string tipoUpgrade;
	private variaveisProdutos componente;
	
	
	
	void Start () {
		
		tipoMoeda = GameObject.Find("Main Camera").GetComponent<carregaUpgrades>().tipoMoeda;
		tipoUpgrade = GameObject.Find("Main Camera").GetComponent<carregaUpgrades>().lojaAtual;

		// The next level is the saved level plus one, or 1 when nothing is saved; e.g. level 2
		// shows Estrela3.
		if(PlayerPrefs.HasKey(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso"))){
			numero = PlayerPrefs.GetInt(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")) + 1;
		}
		else{
			numero = 1;
		}
		componente = GameObject.Find("Estrela"+numero).GetComponent<variaveisProdutos>();
			
		// The buy content is hidden when the Tempo entry exists and is not "0" and Comprado equals
		// this level.
		if(PlayerPrefs.GetString(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")+"Tempo") != "0" && PlayerPrefs.GetInt(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")+"Comprado") == numero && PlayerPrefs.HasKey(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")+"Tempo")){
			GameObject.Find("CompraProduto").transform.localScale = new Vector3(0,0,0);
		}
		else{
		
		GameObject.Find("Skills").GetComponent<UILabel>().text += componente.skill;
		
			
			switch (tipoUpgrade)
			{
				case "Captadores":
					GameObject.Find("NomeUpgrade").GetComponent<carregaTexto>().TextoDinamico("upgrades2");
					break;
				
				case "Cordas":
					GameObject.Find("NomeUpgrade").GetComponent<carregaTexto>().TextoDinamico("upgrades3");
					break;
				
				case "Palhetas":
					GameObject.Find("NomeUpgrade").GetComponent<carregaTexto>().TextoDinamico("upgrades4");
					break;
			}
			
			// tempo is read as seconds; e.g. 3700 appends 01:01:40 on a new line.
			TimeSpan t = TimeSpan.FromSeconds(componente.tempo);
			GameObject.Find("TempodeCompra").GetComponent<UILabel>().text += "\n" + t;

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
	
}

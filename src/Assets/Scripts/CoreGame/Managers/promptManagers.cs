/*
 * Fills the purchase prompt for the item chosen in carregaManagers, or hides the prompt when a
 * timer is already stored for that item. It reads tipoMoeda, manager and lojaAtual from "Main
 * Camera" and looks up the item's variaveisManagers by the manager name.
 */
using UnityEngine;
using System;

public class promptManagers : MonoBehaviour {
	
	private string tipoMoeda;
	private string manager;
	private string tipoManager;
	private variaveisManagers componente;
	
	// Use this for initialization
	void Start () {
	
		tipoMoeda = GameObject.Find("Main Camera").GetComponent<carregaManagers>().tipoMoeda;
		manager = GameObject.Find("Main Camera").GetComponent<carregaManagers>().manager;
		tipoManager = GameObject.Find("Main Camera").GetComponent<carregaManagers>().lojaAtual;
		componente = GameObject.Find(manager).GetComponent<variaveisManagers>();
		
		// Collapses the prompt to zero scale when the panel's "Tempo" key exists, is not "0", and
		// its "Comprado" key names this same item.
		if(PlayerPrefs.GetString(tipoManager.ToLower()+"Tempo") != "0" && PlayerPrefs.GetString(tipoManager.ToLower()+"Comprado") == manager && PlayerPrefs.HasKey(tipoManager.ToLower()+"Tempo")){
			GameObject.Find("CompraManager").transform.localScale = new Vector3(0,0,0);
		}else{
			GameObject.Find("Foto").GetComponent<UISprite>().spriteName = manager.ToUpper();
			GameObject.Find("NomeManager").GetComponent<UILabel>().text = componente.nomeJogo;
			// The Skills and TempodeCompra labels append to their existing text. tempo is in
			// seconds, so 3700 shows as 01:01:40 through TimeSpan.
			GameObject.Find("Skills").GetComponent<UILabel>().text = GameObject.Find("Skills").GetComponent<UILabel>().text+componente.pontos.ToString();
			TimeSpan TempoMin = TimeSpan.FromSeconds(componente.tempo);
			GameObject.Find("TempodeCompra").GetComponent<UILabel>().text = GameObject.Find("TempodeCompra").GetComponent<UILabel>().text+"\n"+TempoMin.ToString();
			
			// Any tipoMoeda other than "CompraDinheiro" takes the estrelas branch, and both
			// branches prefix the price with "$ ".
			if(tipoMoeda == "CompraDinheiro"){
				GameObject.Find("PrecoCompra").GetComponent<UILabel>().text = "$ "+componente.preco.ToString();
				GameObject.Find("TipoDeCompra").GetComponent<UISprite>().spriteName = "DINHEIRO";
				GameObject.Find("BotaoDeCompra").GetComponent<UISlicedSprite>().spriteName = "COMPRA";
			}else{
				GameObject.Find("PrecoCompra").GetComponent<UILabel>().text = "$ "+componente.estrelas.ToString();
				GameObject.Find("TipoDeCompra").GetComponent<UISprite>().spriteName = "ESTRELA";
				GameObject.Find("BotaoDeCompra").GetComponent<UISlicedSprite>().spriteName = "COMPRAESTRELAS";
			}
		}
	}
	
}

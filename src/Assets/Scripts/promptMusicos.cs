/*
 * Fills the purchase prompt for the selected musician when it starts, using the currency, musician
 * and shop stored on carregaMusicos. If that musician is already bought and still on its way, the
 * buy panel is hidden by scaling it to zero. Otherwise the photo, name, points, waiting time and
 * price are written into the prompt. The points and waiting time are appended to the labels'
 * existing text.
 */
using UnityEngine;
using System;
using System.Text;


public class promptMusicos : MonoBehaviour {

	private string tipoMoeda;
	private string musico;
	private string tipoMusico;
	private variaveisMusicos componente;

	// Use this for initialization
	void Start () {
		tipoMoeda = GameObject.Find("Main Camera").GetComponent<carregaMusicos>().tipoMoeda;
		musico = GameObject.Find("Main Camera").GetComponent<carregaMusicos>().musico;
		tipoMusico = GameObject.Find("Main Camera").GetComponent<carregaMusicos>().lojaAtual;
		componente = GameObject.Find(musico).GetComponent<variaveisMusicos>();

		// All three conditions must hold: a Tempo key exists and is not "0", and this shop's
		// Comprado entry is this musician.
		if(PlayerPrefs.GetString(tipoMusico.ToLower() + "Tempo") != "0" && PlayerPrefs.GetString(tipoMusico.ToLower() + "Comprado") == musico && PlayerPrefs.HasKey(tipoMusico.ToLower() + "Tempo")){
			GameObject.Find("CompraMusico").transform.localScale = new Vector3(0f,0f,0f);
		} else {
			// The sprite name is the musician's object name in upper case.
			GameObject.Find("Foto").GetComponent<UISprite>().spriteName = musico.ToUpper();
			GameObject.Find("NomeMusico").GetComponent<UILabel>().text = componente.nomeJogo;
			GameObject.Find("Skills").GetComponent<UILabel>().text = GameObject.Find("Skills").GetComponent<UILabel>().text + componente.pontos.ToString();
			// For example, a tempo of 5400 seconds gives the TimeSpan text 01:30:00.
			TimeSpan t = TimeSpan.FromSeconds(componente.tempo);

			GameObject.Find("TempodeCompra").GetComponent<UILabel>().text = GameObject.Find("TempodeCompra").GetComponent<UILabel>().text + "\n" + t.ToString();
			// The branch matches the currency chosen by mudaMusico and sets the icon and button
			// sprites to DINHEIRO/COMPRA or ESTRELA/COMPRAESTRELAS.
			if(tipoMoeda == "CompraDinheiro"){
				GameObject.Find("PrecoCompra").GetComponent<UILabel>().text = "$ " + componente.preco;
				GameObject.Find("TipoDeCompra").GetComponent<UISprite>().spriteName = "DINHEIRO";	
				GameObject.Find("BotaoDeCompra").GetComponent<UISlicedSprite>().spriteName = "COMPRA";
			} else {
				GameObject.Find("PrecoCompra").GetComponent<UILabel>().text = "$ " + componente.estrelas;
				GameObject.Find("TipoDeCompra").GetComponent<UISprite>().spriteName = "ESTRELA";
				GameObject.Find("BotaoDeCompra").GetComponent<UISlicedSprite>().spriteName = "COMPRAESTRELAS";
			}		
		}
	}
}

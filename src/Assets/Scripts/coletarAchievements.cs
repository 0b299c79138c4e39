/*
 * Pays out an achievement when its collect button is clicked. It adds valor money and estrelas
 * stars to both the balances and the stats totals, stores 2 under the "rl" key, and greys out the
 * row. qualAchiev is a suffix that picks both that key and every scene object, so a missing object
 * makes Find return null and the chained call throws.
 */
using UnityEngine;

public class coletarAchievements : MonoBehaviour 
{
	public int valor;
	public int estrelas;
	public string qualAchiev;
	
	void OnClick() 
	{
		// Decrements only while positive, so the pending counter never goes below zero.
		if(PlayerPrefs.GetInt("contagemAchievs") > 0)
		{
			PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs") - 1);
		}
		
		//DINHEIROS
		PlayerPrefs.SetInt("dinheiro", PlayerPrefs.GetInt("dinheiro") + valor);
		PlayerPrefs.SetInt("estrelas", PlayerPrefs.GetInt("estrelas") + estrelas);
		PlayerPrefs.SetInt("statsDinheiro", PlayerPrefs.GetInt("statsDinheiro") + valor);
		PlayerPrefs.SetInt("statsEstrelas", PlayerPrefs.GetInt("statsEstrelas") + estrelas);
		
		//REDIMI
		PlayerPrefs.SetInt("rl" + qualAchiev,2);
		GameObject.Find("Feito" + qualAchiev).GetComponent<carregaTexto>().TextoDinamico("achiev0-1");
		GameObject.Find("FeitoFundo" + qualAchiev).GetComponent<UISlicedSprite>().enabled = true;
		// With its collider off the button can no longer be clicked to pay again.
		GameObject.Find("Coletar" + qualAchiev).collider.enabled = false;
		GameObject.Find("ColetarTexto" + qualAchiev).GetComponent<UILabel>().text = "";
		GameObject.Find("ColetarFundo" + qualAchiev).GetComponent<UISlicedSprite>().enabled = false;
		GameObject.Find("Valor" + qualAchiev).GetComponent<UILabel>().text = "";
		GameObject.Find("Piscante" + qualAchiev).GetComponent<UISprite>().enabled = false;
		GameObject.Find("NomeAchiev" + qualAchiev).GetComponent<UILabel>().color = new Color(0.5f,0.5f,0.5f);
		GameObject.Find("MoralAchiev" + qualAchiev).GetComponent<UILabel>().color = new Color(0.5f,0.5f,0.5f);
	}
}

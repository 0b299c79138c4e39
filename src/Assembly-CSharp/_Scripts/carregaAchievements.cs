/*
 * On start, sets up 29 achievement rows, reading each row's PlayerPrefs state and showing or
 * hiding its done marker, collect button, blinking sprite and value.
 */
using UnityEngine;
using System.Xml.Serialization;

public class carregaAchievements : MonoBehaviour {
	
	void Start () {
		
	for(int i=1; i <= 29; i++)
	{
	 // Zero-pads to two digits so the code matches the object and key names; for example, 7
	 // becomes 07 and 12 stays 12.
	 string codigo;
	 if(i < 10)
	  codigo = "0"+i;
	 else
 	  codigo = ""+i;
		
		// A missing key hides the done marker and collect controls. State 1 keeps collect active
		// and turns the blinker on. State 2 hides collect and value and greys the texts. Other
		// values change nothing.
		if(!PlayerPrefs.HasKey("rl"+codigo))
		{
			GameObject.Find("Feito"+codigo).GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("FeitoFundo"+codigo).GetComponent<UISlicedSprite>().enabled = false;
			
			GameObject.Find("Coletar"+codigo).collider.enabled = false;
			GameObject.Find("ColetarTexto"+codigo).GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("ColetarFundo"+codigo).GetComponent<UISlicedSprite>().enabled = false;
			GameObject.Find("Piscante"+codigo).GetComponent<UISprite>().enabled = false;
		}
		else if(PlayerPrefs.GetInt("rl"+codigo) == 1)
		{
			GameObject.Find("Feito"+codigo).GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("FeitoFundo"+codigo).GetComponent<UISlicedSprite>().enabled = false;
			GameObject.Find("Piscante"+codigo).GetComponent<UISprite>().enabled = true;
		}
		else if(PlayerPrefs.GetInt("rl"+codigo) == 2)
		{
			GameObject.Find("Coletar"+codigo).collider.enabled = false;
			GameObject.Find("ColetarTexto"+codigo).GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("ColetarFundo"+codigo).GetComponent<UISlicedSprite>().enabled = false;
			GameObject.Find("Valor"+codigo).GetComponent<UILabel>().text = string.Empty;
			
			GameObject.Find("Piscante"+codigo).GetComponent<UISprite>().enabled = false;
			
			GameObject.Find("NomeAchiev"+codigo).GetComponent<UILabel>().color = new Color(0.5f,0.5f,0.5f);
			GameObject.Find("MoralAchiev"+codigo).GetComponent<UILabel>().color = new Color(0.5f,0.5f,0.5f);
		}
	}
	}
	
}

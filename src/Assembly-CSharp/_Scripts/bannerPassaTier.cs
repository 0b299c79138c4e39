/*
 * Fills a tier-completion banner on start from the inspector fields tipo and level, finding the
 * IconePT, FasePT and ProximoPT objects by name and setting the icon sprite, the progress label
 * and the next-step text. Tipo "Fase" picks icon names ending in 1 and passes tierBanner3 to
 * carregaTexto.TextoDinamico on ProximoPT. Any other tipo picks icon names ending in 2 and appends
 * a destination to the existing ProximoPT text. Apart from that Fase text call, a level outside 1
 * to 6 leaves the banner unchanged.
 */
using UnityEngine;
using System.Xml.Serialization;

public class bannerPassaTier : MonoBehaviour {

public string tipo;
public int level;
	
 void Start () {
 if(this.tipo == "Fase")
 {	
 // Runs before the switch, so ProximoPT gets this text even when level matches no case.
 GameObject.Find("ProximoPT").GetComponent<carregaTexto>().TextoDinamico("tierBanner3");
	switch(this.level)
	{
	case 1:
	GameObject.Find("IconePT").GetComponent<UISprite>().spriteName = "ICONE11";
	GameObject.Find("FasePT").GetComponent<UILabel>().text = "SMALL GIGS 20/20";
	break;
	case 2:
	GameObject.Find("IconePT").GetComponent<UISprite>().spriteName = "ICONE21";
	GameObject.Find("FasePT").GetComponent<UILabel>().text = "CITY SHOWS 20/20";
 	break;
	case 3:
	GameObject.Find("IconePT").GetComponent<UISprite>().spriteName = "ICONE31";
	GameObject.Find("FasePT").GetComponent<UILabel>().text = "RECORD LABEL 20/20";
	break;		
	case 4:
	GameObject.Find("IconePT").GetComponent<UISprite>().spriteName = "ICONE41";
	GameObject.Find("FasePT").GetComponent<UILabel>().text = "PRO SHOWS 25/25";
	break;		
	case 5:
	GameObject.Find("IconePT").GetComponent<UISprite>().spriteName = "ICONE51";
	GameObject.Find("FasePT").GetComponent<UILabel>().text = "FESTIVALS 30/30";
	break;
	case 6:
	GameObject.Find("IconePT").GetComponent<UISprite>().spriteName = "ICONE61";
	GameObject.Find("FasePT").GetComponent<UILabel>().text = "EPIC SOLOS 50/50";
	break;		
	} // tipo//
 }
 else
 {
	 
	switch(this.level)
	{
	case 1:
	GameObject.Find("IconePT").GetComponent<UISprite>().spriteName = "ICONE12";
	GameObject.Find("FasePT").GetComponent<UILabel>().text = "DEMO CD 7/7";
	// Appends rather than replaces, so the label's existing scene text serves as a prefix; for
	// example, level 1 adds Big City after it.
	GameObject.Find("ProximoPT").GetComponent<UILabel>().text = GameObject.Find("ProximoPT").GetComponent<UILabel>().text + "Big City";
	break;
	case 2:
	GameObject.Find("IconePT").GetComponent<UISprite>().spriteName = "ICONE22";
	GameObject.Find("FasePT").GetComponent<UILabel>().text = "INDIE RECORD 7/7";
	GameObject.Find("ProximoPT").GetComponent<UILabel>().text = GameObject.Find("ProximoPT").GetComponent<UILabel>().text + "Country";
 	break;
	case 3:
	GameObject.Find("IconePT").GetComponent<UISprite>().spriteName = "ICONE32";
	GameObject.Find("FasePT").GetComponent<UILabel>().text = "TOUR 5/5";
	GameObject.Find("ProximoPT").GetComponent<UILabel>().text = GameObject.Find("ProximoPT").GetComponent<UILabel>().text + "Continent";
	break;		
	case 4:
	GameObject.Find("IconePT").GetComponent<UISprite>().spriteName = "ICONE42";
	GameObject.Find("FasePT").GetComponent<UILabel>().text = "VIDEOCLIP 7/7";
	GameObject.Find("ProximoPT").GetComponent<UILabel>().text = GameObject.Find("ProximoPT").GetComponent<UILabel>().text + "World";
	break;		
	case 5:
	GameObject.Find("IconePT").GetComponent<UISprite>().spriteName = "ICONE52";
	GameObject.Find("FasePT").GetComponent<UILabel>().text = "STADIUM SHOWS 5/5";
	GameObject.Find("ProximoPT").GetComponent<UILabel>().text = GameObject.Find("ProximoPT").GetComponent<UILabel>().text + "Superstar";
	break;
	case 6:
	GameObject.Find("IconePT").GetComponent<UISprite>().spriteName = "ICONE62";
	GameObject.Find("FasePT").GetComponent<UILabel>().text = "CLASH OF STARS 9/9";
	// Level 6 is the only case here that replaces the ProximoPT text instead of appending to it.
	GameObject.Find("ProximoPT").GetComponent<UILabel>().text = "LEGEND!";
	break;		
	} // tipo//
 }
	}
}

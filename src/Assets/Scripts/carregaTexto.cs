/*
 * Fills this object's UILabel with localized text, looked up by id in the XML held by the
 * persistent "ObjCarregaXML" object. It does this once at wake-up from qualID, and again whenever
 * TextoDinamico is called with a new id; if that object is absent the label is left as it is.
 */
using UnityEngine;

public class carregaTexto : MonoBehaviour {

	public GameObject objeto;
	public carregaXML xmlScript;
	public string qualID;

	// Use this for initialization
	void Awake () {
	
		if(GameObject.Find("ObjCarregaXML") != null)
		{
			objeto = GameObject.Find ("ObjCarregaXML");
			xmlScript = objeto.GetComponent<carregaXML>();

			// An id such as "capa1" selects rockLife/telas/string[@id='capa1']/text. An id with no
			// matching node gives a null node, so reading InnerText throws.
			if(qualID != null && qualID != string.Empty)
			{
				// This relies on carregaXML having already built xmldoc, which it only does in its
				// Start.
				string conteudo = xmlScript.xmldoc.SelectSingleNode ("rockLife/telas/string[@id='" + qualID +"']/text").InnerText;
				UILabel label = GetComponent("UILabel") as UILabel;
				label.text = conteudo;
			}
		}
	}
	
	public void TextoDinamico(string novoID)
	{
		if(GameObject.Find("ObjCarregaXML") != null)
		{
			objeto = GameObject.Find ("ObjCarregaXML");
			xmlScript = objeto.GetComponent<carregaXML>();

			string conteudo = xmlScript.xmldoc.SelectSingleNode ("rockLife/telas/string[@id='" + novoID +"']/text").InnerText;
			UILabel label = GetComponent("UILabel") as UILabel;
			label.text = conteudo;
		}
	}
}

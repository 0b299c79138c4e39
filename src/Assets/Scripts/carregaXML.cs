/*
 * Loads the language XML that other scripts read their text from, and keeps its object alive
 * across scene loads. Start loads "Linguas/" plus the saved "lingua" preference, or "Linguas/En"
 * when none is saved. Recarrega saves a new choice and rebuilds the document, but leaves labels
 * that were already filled unchanged.
 */
using UnityEngine;
using System.Xml;

public class carregaXML : MonoBehaviour {

	public XmlDocument xmldoc;
	
	void Awake()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	// Use this for initialization
	void Start () {

		DontDestroyOnLoad(this);
		TextAsset textAssets;
		

		if(PlayerPrefs.HasKey("lingua"))
		{
			textAssets = (TextAsset)Resources.Load ("Linguas/"+PlayerPrefs.GetString("lingua"));
		}
		
		else
		{
		textAssets = (TextAsset)Resources.Load ("Linguas/En");
		}

		xmldoc = new XmlDocument();
		// With a null resolver the parser fetches no external resource that the text refers to.
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(textAssets.text);
		
		
		// The two labels are filled only on the opening screen, which is recognised by its
		// "JogarAbertura" object.
		if(GameObject.Find("JogarAbertura") != null)
		{
			string botao = xmldoc.SelectSingleNode ("rockLife/telas/string[@id='capa1']/text").InnerText;
			string frase = xmldoc.SelectSingleNode ("rockLife/telas/string[@id='tela1-2']/text").InnerText;
			GameObject.Find ("JogarLabel").GetComponent<UILabel>().text = botao;
			GameObject.Find ("FraseFace").GetComponent<UILabel>().text = frase;
		}
	}
	
	public void Recarrega(string lingua)
	{	
		PlayerPrefs.SetString("lingua", lingua);
		
		xmldoc = null;

		TextAsset textAssets;
		textAssets = (TextAsset)Resources.Load ("Linguas/"+PlayerPrefs.GetString("lingua"));
		
		xmldoc = new XmlDocument();
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(textAssets.text);
	}
}

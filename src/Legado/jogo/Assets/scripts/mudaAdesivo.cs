/*
 * Drives one sticker button in a guitar shop screen: clicking or sliding to it hides the three
 * purchase buttons, recenters the sticker grid on this button and fades out the object named
 * "adesivo". The end of that fade calls aplicaAdesivo, which puts this sticker's texture on the
 * guitar in use and fades back in, and the end of that fade calls volta to fill in prices, style
 * bars and the right buy button. The guitar in use is found by the name stored under
 * "nomeGuitarra" plus the index in "guitarraEmUso", with "PF" appended. controle locks a button
 * while its selection runs, and volta or removeAdesivo unlock all 29 sticker buttons.
 */
using UnityEngine;

public class mudaAdesivo : MonoBehaviour {
	
	public string qualAdesivo;
	public carregaUpgrades objeto;
	private string qualAtual;
	public GameObject guitarra;
	public variaveisProdutos componente;
	public string adesivoAtual;
	/// <summary>
	/// 0 lets OnClick or OnSlide start a selection, and 1 blocks it until volta or removeAdesivo
	/// sets it back to 0.
	/// </summary>
	public int controle = 0;
	private int jaComprada;
	private variaveisGuitarras guita;
	
	// Use this for initialization
	public void Start () {
		// Start must run before aplicaAdesivo or volta, because both read componente.
		componente = gameObject.GetComponent<variaveisProdutos>();
		qualAdesivo = componente.nome;
		objeto = GameObject.Find("Main Camera").GetComponent<carregaUpgrades>();
		guitarra = GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))+"PF");
	}
	
	void OnClick()
	{
		
		if(controle == 0)
		{
			controle = 1;
			
			// A local y of -500 moves each purchase button out of the visible layout, and volta
			// later brings the correct one back.
			iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position",new Vector3(187f, -500f, 80f),"time",0.3f,"islocal",true));	
			iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position",new Vector3(187f, -500f, 80f),"time",0.3f,"islocal",true));	
			iTween.MoveTo(GameObject.Find("BotaoJaComprada"), iTween.Hash("position",new Vector3(187f, -500f, 80f),"time",0.3f,"islocal",true));	
			GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().clicado = 1;
			GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().objeto = transform;
			GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().Recenter();
			
			
			// If no "adesivo" object exists, no fade runs, so aplicaAdesivo never runs and
			// controle stays 1.
			if(GameObject.Find("adesivo"))
			{
				iTween.ColorTo(GameObject.Find("adesivo"),iTween.Hash("color",new Color(1f,1f,1f,0f),"time",0.1f,"oncomplete","aplicaAdesivo","oncompletetarget",gameObject));
			}	
		}
	}
	
	public void OnSlide () 
	{
		// The guitar is looked up again here because the guitar in use may have changed since
		// Start.
		guitarra = GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))+"PF");
		if(controle == 0 && guitarra != null)
		{
			controle = 1;
			
			iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position",new Vector3(187f, -500f, 80f),"time",0.3f,"islocal",true));	
			iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position",new Vector3(187f, -500f, 80f),"time",0.3f,"islocal",true));	
			iTween.MoveTo(GameObject.Find("BotaoJaComprada"), iTween.Hash("position",new Vector3(187f, -500f, 80f),"time",0.3f,"islocal",true));
			GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().clicado = 1;
			GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().objeto = transform;
			GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().Recenter();
			
			if(GameObject.Find("adesivo"))
			{
				iTween.ColorTo(GameObject.Find("adesivo"),iTween.Hash("color",new Color(1f,1f,1f,0f),"time",0.1f,"oncomplete","aplicaAdesivo","oncompletetarget",gameObject));
			}	
		}
	}
	
	public void aplicaAdesivo()
	{
		// The chosen sticker name is stored as the pending upgrade on the camera's
		// carregaUpgrades.
		GameObject.Find("Main Camera").GetComponent<carregaUpgrades>().upgrade = componente.nome;
		guitarra = GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))+"PF");
		// "adesivo00" leaves the texture unchanged and goes to removeAdesivo.
		if(componente.nome!="adesivo00")
		{	
			foreach(Transform child in guitarra.transform)
			{
				if(child.name=="adesivo")
				{
					child.renderer.material.mainTexture = Resources.Load("Adesivos/"+componente.nome) as Texture;
				}
			}
			iTween.ColorTo(GameObject.Find("adesivo"),iTween.Hash("color",new Color(1f,1f,1f,1f),"time",0.1f,"oncomplete","volta","oncompletetarget",gameObject));	
		}
		else
		{
			removeAdesivo();
		}
	}
	
	
	
	private void volta()
	{
		
		guita = GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))+"PF").GetComponent<variaveisGuitarras>();
		GameObject.Find("BotaoCompraDinheiro").transform.FindChild("Valor").GetComponentInChildren<UILabel>().text = componente.preco.ToString();
		GameObject.Find("BotaoCompraEstrelas").transform.FindChild("Valor").GetComponentInChildren<UILabel>().text = componente.estrelas.ToString();
		// A price above 0 marks the purchase as a money purchase, and anything else marks it as a
		// star purchase.
		if(componente.preco>0)
		{
			objeto.tipoMoeda = "CompraDinheiro";
		}
		else
		{
			objeto.tipoMoeda = "CompraEstrelas";
		}
		GameObject.Find("ProdutoEstilo").GetComponent<carregaTexto>().TextoDinamico("loja1");
 
		
		
		iTween.ScaleTo(GameObject.Find("BarraPoder"), iTween.Hash("scale",new Vector3((float)guita.estilo,12f,1f),"time",0.3f));
		// The extra bar's width is the guitar's estilo plus the sticker's. For example, 5 and 3
		// give 8, so 3 units show past the base bar.
		iTween.ScaleTo(GameObject.Find("BarraPoderExtra"), iTween.Hash("scale",new Vector3((float)(guita.estilo+componente.estilo),12f,1f),"time",0.3f));
		
		jaComprada = 0;
		// The sticker counts as already bought when the name stored for the guitar in use equals
		// this sticker's name.
		if(PlayerPrefs.GetString("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso")) == componente.nome)
		{
			jaComprada = 1;
		}
		
		if(jaComprada == 0)
		{
			// With no star cost, only the money button shows. With no price, only the star button
			// shows. With both costs, stars sit at y 266 and money below at 376. When both are 0,
			// the first branch shows money.
			if(componente.estrelas == 0)
			{
				iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position",new Vector3(187f, 266f, 80f),"time",0.3f,"islocal",true));	
			}
			else if(componente.preco == 0)
			{
				iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position",new Vector3(187f, 266f, 80f),"time",0.3f,"islocal",true));	
			}
			else
			{
				iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position",new Vector3(187f, 266f, 80f),"time",0.3f,"islocal",true));	
				iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position",new Vector3(187f, 376f, 80f),"time",0.3f,"islocal",true));	
			}
		}
		else
		{
			iTween.MoveTo(GameObject.Find("BotaoJaComprada"), iTween.Hash("position",new Vector3(187f, 266f, 80f),"time",0.3f,"islocal",true));	
		}
		
		// i from 0 to 28 builds the names adesivo00 to adesivo09, then adesivo10 to adesivo28.
		// Each of these objects must exist with a mudaAdesivo component.
		for(int i =0;i<=28;i++)
		{
			if(i<=9)
			{
				GameObject.Find("adesivo0"+i).GetComponent<mudaAdesivo>().controle = 0;
			}
			else
			{
				GameObject.Find("adesivo"+i).GetComponent<mudaAdesivo>().controle = 0;
			}
		}
			
	}
	
	private void removeAdesivo()
	{
		guita = GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))+"PF").GetComponent<variaveisGuitarras>();
		// Removing the sticker shows only the money button, with a fixed label, and shrinks the
		// extra bar back to the guitar's base estilo.
		GameObject.Find("BotaoCompraDinheiro").transform.FindChild("Valor").GetComponentInChildren<UILabel>().text = "20";
		iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position",new Vector3(187f, 266f, 80f),"time",0.3f,"islocal",true));	
		iTween.ScaleTo(GameObject.Find("BarraPoderExtra"), iTween.Hash("scale",new Vector3((float)guita.estilo,12f,1f),"time",0.3f));
		
		for(int i =0;i<=28;i++)
		{
			if(i<=9)
			{
				GameObject.Find("adesivo0"+i).GetComponent<mudaAdesivo>().controle = 0;
			}
			else
			{
				GameObject.Find("adesivo"+i).GetComponent<mudaAdesivo>().controle = 0;
			}
		}
			
	}
	
}

using UnityEngine;

/// <summary>
/// Tab button that slides the current shop panel out and loads the panel named by qualLoja.
/// </summary>
public class mudaLoja : MonoBehaviour
{
	//Chama objetos
	public string qualLoja;
	public string tipoInstumento;
	
	public carregaInstrumentos objeto;
	
	//Variáveis
	private string qualAtual;
	private GameObject loja;
	private int controle;
	
	private void Start()
	{
		objeto = GameObject.Find("Main Camera").GetComponent<carregaInstrumentos>();
		qualAtual = objeto.lojaAtual;
	}

	private void OnClick()
	{
		// controle blocks repeat taps until Destrava resets it after the new panel has slid in.
		// Tapping the current shop does nothing.
		if(controle == 0 && qualLoja != objeto.lojaAtual)
		{
			controle = 1;
			qualAtual = objeto.lojaAtual;
			
			GameObject.Find("GridUIInstrumentos").GetComponent<UICenterOnChild>().clicado = 1;
			GameObject.Find("GridUIInstrumentos").GetComponent<UICenterOnChild>().objeto = transform;
			GameObject.Find("GridUIInstrumentos").GetComponent<UICenterOnChild>().Recenter();
			
			//Bota do lado "saindo"
			iTween.MoveTo(GameObject.Find("Loja"), iTween.Hash("position", new Vector3(-900, 0, 0), "time", 0.3f, "oncomplete", "MudaLoja", "islocal", true, "oncompletetarget", gameObject));
		}
	}
	
	public void OnSlide()
	{
		// Unlike OnClick, this also tolerates objeto not yet being set by Start.
		if(controle == 0 && objeto != null && qualLoja != objeto.lojaAtual)
		{
			controle = 1;
			qualAtual = objeto.lojaAtual;
			
			GameObject.Find("GridUIInstrumentos").GetComponent<UICenterOnChild>().clicado = 1;
			GameObject.Find("GridUIInstrumentos").GetComponent<UICenterOnChild>().objeto = transform;
			GameObject.Find("GridUIInstrumentos").GetComponent<UICenterOnChild>().Recenter();
			
			//Bota do lado "saindo"
			iTween.MoveTo(GameObject.Find("Loja"), iTween.Hash("position", new Vector3(-900, 0, 0), "time", 0.3f, "oncomplete", "MudaLoja", "islocal", true, "oncompletetarget", gameObject));
		}
	}

	/// <summary>
	/// Called as the iTween oncomplete, once the old panel reaches x = -900.
	/// </summary>
	public void MudaLoja()
	{		
		//Apaga atual
		Destroy(GameObject.Find("Loja"));
		
		//Instancia novaLoja
		loja = (GameObject)Resources.Load("LojaInstrumentos/UIPanel" + qualLoja);
		GameObject novaLoja = NGUITools.AddChild(GameObject.Find ("AnchorLoja"), loja);
		
		//Altera o parent
		novaLoja.transform.parent = GameObject.Find("AnchorLoja").transform;
		// Enters from x = 900 and slides to 0, mirroring the -900 exit.
		novaLoja.transform.localPosition = new Vector3(900f, 0, 0);
      	novaLoja.name = "Loja";
		
		//Desliza novaLoja
		iTween.MoveTo(novaLoja, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.3f, "oncomplete", "Destrava", "oncompletetarget", gameObject));
		
		//Coloca valor da guitarra
		//---------------------------Identifica os valores dos foguiarras-------------------------//
		GameObject pai;
		foreach(GameObject a in GameObject.FindGameObjectsWithTag("Valor"))
		{
			//Verifica se é valor
			if(a.name == "Valor")
			{
				//Apaga texto e deixa branco
				a.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
				
				// The parent is looked up by name, so item buttons need unique names.
				pai = GameObject.Find(a.transform.parent.name);
				// A positive price shows in white; otherwise the star count shows in gold (1, 0.8,
				// 0).
				if(pai.GetComponent<variaveisInstrumentos>().preco > 0){
					a.GetComponent<UILabel>().text = pai.GetComponent<variaveisInstrumentos>().preco.ToString();
					a.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
				} else {
					a.GetComponent<UILabel>().text = pai.GetComponent<variaveisInstrumentos>().estrelas.ToString();
					a.GetComponent<UILabel>().color = new Color(1, 0.8f, 0, 1);
				}
				
				//Verifica qual moeda é a comprada
				foreach(Transform b in pai.transform)
				{
					//Verifica se é a moeda
					if(b.name == "Moeda")
					{
						//Verifica qual foi a compra na guitarra atual
						if(pai.GetComponent<variaveisInstrumentos>().preco > 0){
							b.GetComponent<UISprite>().spriteName = "DINHEIRO";
						} else {
							b.GetComponent<UISprite>().spriteName = "ESTRELA";
						}
					}
				}
			}
		}
		
		//Troca tipo de instrumento
		objeto.lojaAtual = qualLoja;
		
		//----------------------------------Verifica se tem instrumento em uso e aplica trava--------------------------
		if(PlayerPrefs.HasKey(qualLoja.ToLower() + "EmUso"))
		{
			//Guitarra escolhida vira "trava"
			GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower() + "EmUso")).collider.enabled = false;
		
			//Guitarra escolhida vira "azul"
			foreach(Transform a in GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower() + "EmUso")).transform)
			{
				//Verifica se é instrumento em uso e muda sprite
				if(a.name == "Marcado")
				{
					a.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
				}
				
				//Verifica se o botão atual dá para comprar com dinheiro e deixa o texto azul e sem moeda
				if(a.name == "Valor")
				{
					a.GetComponent<UILabel>().color = new Color(0, 1, 1, 1);
					a.gameObject.AddComponent("carregaTexto");
					a.GetComponent<carregaTexto>().TextoDinamico("instrumentos5");
				}
				
				if(a.name == "Moeda")
				{
					a.GetComponent<UISprite>().color = new Color(1, 1, 1, 0);
				}
			}
			
			//Próximos botões vira "destrava"
			//Verifica qual é o id da compra atual
			int id = GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower() + "EmUso")).GetComponent<variaveisInstrumentos>().id;
			
			//Loop aplica destrava em tudo anterior ao id atual
			for(int qual = 1;qual < id;qual++)
			{
				//Colorir anteriores de cinza e destrava
				GameObject.Find(tipoInstumento + qual).collider.enabled = false;
				foreach(Transform a in GameObject.Find(tipoInstumento + qual).transform)
				{
					//Colore sprite de cinza
					if(a.name == "Background")
					{
						a.GetComponent<UISprite>().color = new Color(0.6f, 0.6f, 0.6f, 1);
					}
					
					//Idendifica se tem Sprite de moeda e apaga
					if(a.name == "Moeda")
					{
						a.GetComponent<UISprite>().color = new Color(1, 1, 1, 0);
					}
					
					//Identifica valor e apaga
					if(a.name == "Valor")
					{
						a.GetComponent<UILabel>().text = string.Empty;
					}
				}
			}
		}
	}
	
	private void Destrava()
	{
		// Reopens every tab by name, whichever one started the change, so each of these objects
		// must carry mudaLoja.
		GameObject.Find("Pedais").GetComponent<mudaLoja>().controle = 0;
		GameObject.Find("Baixos").GetComponent<mudaLoja>().controle = 0;
		GameObject.Find("Amplificadores").GetComponent<mudaLoja>().controle = 0;
		GameObject.Find("Baterias").GetComponent<mudaLoja>().controle = 0;
	}
}

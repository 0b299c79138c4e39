using UnityEngine;
using System.Collections;

//Script usado pela loja de instrumentos para organizar o funcionamento da loja e de seus sub-componentes
//Instancia um "net" único para os prefabs, personaliza a caixa de descrição do instrumento, verifica se ele é o instrumento
//em uso, caso seja altera seu sprite para "borda azul" para mostrar que está na posição azul.
public class carregaInstrumentos : MonoBehaviour
{
	//---------------Variáveis---------------//
	public GameObject loja;
	public string lojaAtual;
	
	/// <summary>
	/// Either "CompraDinheiro" or "CompraEstrelas", set by mudaInstrumento; compraInstrumento
	/// compares against exactly these strings.
	/// </summary>
	public string tipoMoeda;
	
	public string tipoInstrumento;
	public string instrumento;
	
	private GameObject pai;
	
	//--------------Monobehaviours-----------//
	private void Awake()
	{
		// The defaults match the Pedais panel that Carrega loads and the "pedaisEmUso" key it
		// checks.
		tipoInstrumento = "Pedal";
		lojaAtual = "Pedais";
	}
	
	private void Start()
	{	
		//Deixa tela preta
		iTween.CameraFadeAdd();
		// Fades in from black over 0.7 s.
		iTween.CameraFadeFrom(1, 0.7f);
		
		// Carrega waits 1 s, and the tab colliders stay off until it has built the first panel.
		StartCoroutine(Carrega());
		
		//Limpa memória, força o garbage collector
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		//Muda música de fundo
		AudioSource objSource = GameObject.Find("ObjMusica").GetComponent<AudioSource>();
		objSource.clip = Resources.Load("Audio/Tema3") as AudioClip;
		objSource.audio.Play();
		iTween.AudioTo(GameObject.Find("ObjMusica"), iTween.Hash("audiosource", objSource, "volume", 0.5f, "time", 1));
		
		//Coloca lockout
		GameObject.Find("Pedais").collider.enabled = false;
		GameObject.Find("Baixos").collider.enabled = false;
		GameObject.Find("Amplificadores").collider.enabled = false;
		GameObject.Find("Baterias").collider.enabled = false;
	}
	
	//----------------Funções---------------// 
	//Mostra a caixa e caixas de descrição dos instrumentos
	private IEnumerator Carrega()
	{
		//Espera um pouco
		yield return new WaitForSeconds(1.0f);
		
		//Instancia novaLoja
		loja = (GameObject)Resources.Load("LojaInstrumentos/UIPanelPedais");
		GameObject novaLoja = NGUITools.AddChild(GameObject.Find ("AnchorLoja"), loja);
		
		//Altera o parent
		novaLoja.transform.parent = GameObject.Find("AnchorLoja").transform;
		// Enters from x = 900, the same offset mudaLoja uses.
		novaLoja.transform.localPosition = new Vector3(900f, 0, 0);
      	novaLoja.name = "Loja";
		
		//Desliza novaLoja
		iTween.MoveTo(novaLoja, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.3f));
		
		//Desliza seta logo
		iTween.MoveTo(GameObject.Find("VoltaLojaInstrumentos"), iTween.Hash("position", new Vector3(-297f, 244f, 9f), "time", 0.6f, "islocal", true));
		
		//Coloca valor da guitarra
		//---------------------------Identifica os valores dos foguiarras-------------------------//
		foreach(GameObject a in GameObject.FindGameObjectsWithTag("Valor"))
		{
			//Verifica se é valor
			if(a.name == "Valor")
			{
				//Apaga texto e deixa branco
				a.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
				
				// The parent is looked up by name, so item names must be unique across the scene.
				pai = GameObject.Find(a.transform.parent.name);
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
		//Tira lockout
		GameObject.Find("Pedais").collider.enabled = true;
		GameObject.Find("Baixos").collider.enabled = true;
		GameObject.Find("Amplificadores").collider.enabled = true;
		GameObject.Find("Baterias").collider.enabled = true;
		
		//----------------------------------Verifica se tem instrumento em uso e aplica trava--------------------------
		if(PlayerPrefs.HasKey("pedaisEmUso"))
		{
			//Guitarra escolhida vira "trava"
			GameObject.Find(PlayerPrefs.GetString("pedaisEmUso")).collider.enabled = false;
		
			//Guitarra escolhida vira "azul"
			foreach(Transform a in GameObject.Find(PlayerPrefs.GetString("pedaisEmUso")).transform)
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
					// Adds the component by its string name; TextoDinamico then replaces the price
					// with the text key "instrumentos5".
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
			int id = GameObject.Find(PlayerPrefs.GetString("pedaisEmUso")).GetComponent<variaveisInstrumentos>().id;
			
			//Loop aplica destrava em tudo anterior ao id atual
			for(int qual = 1;qual < id;qual++)
			{
				//Colorir anteriores de cinza e destrava
				GameObject.Find(tipoInstrumento + qual).collider.enabled = false;
				foreach(Transform a in GameObject.Find(tipoInstrumento + qual).transform)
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
}

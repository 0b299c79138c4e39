/*
 * Sets up the sticker shop for the guitar in use. Start fades the camera in, locks the four
 * product buttons, hides the zoom control and starts the music. Start then launches the Carrega
 * coroutine, which waits one second before doing the real work. Carrega spawns the guitar's prefab
 * and centres the sticker grid on the saved or first sticker. It also raises every sticker's
 * price, star cost and skill by the guitar tier's percentage, restores the saved body colour and
 * texture, and finally unlocks zoom. The purchase scripts read lojaAtual, upgrade, adesivo and
 * tipoMoeda from this component.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class carregaUpgrades : MonoBehaviour {
	
	public Color[] conjCores;
	public Color corAtual;
	public string guitarraAtual;
	public GameObject guitarra;
	public variaveisGuitarras componente;
	public GameObject listItemPrefab;
	private Color transparente;
	private int quantidadeCompras;
	private int jaComprada;
	private Color corTemp;
    public GameObject loja;
    public string tipoMoeda;
    public string lojaAtual;
    public string upgrade;
    public string adesivo;
    public int numero;
    public variaveisProdutos componenteUp;
	/// <summary>
	/// Starts at 1 and is cleared to 0 once Carrega resumes after its first wait.
	/// </summary>
	public int controle = 1;
	private int tierGuita;
	/// <summary>
	/// Markup percentage chosen by the guitar's tier. It keeps its previous value, 0 on first load,
	/// when the tier is outside 1 to 6.
	/// </summary>
	private float pct;
	
	void Start ()
		{
			iTween.CameraFadeAdd();
			iTween.CameraFadeFrom(1.0f,0.7f);

            // StartCoroutine runs Carrega only up to its first yield, a one-second wait. So the
            // lines below, including lojaAtual, are already set when Carrega's body runs.
            StartCoroutine(Carrega());

			lojaAtual = "Adesivos";
			for (int i = 1; i <= 4; i++)
			{
				// Product buttons stay locked with controle = 1 while loading. Carrega sets them
				// back to 0 after its first wait.
				GameObject.Find("Produto"+i).GetComponent<mudaUpgrades>().controle = 1;
			}
			
			
			// Zoom stays disabled and shrunk almost to nothing until the end of Carrega.
			GameObject.Find("Zoom").collider.enabled = false;
			GameObject.Find("SpriteZoom").transform.localScale = new Vector3(.001f,.001f,.001f);

			Resources.UnloadUnusedAssets();
			System.GC.Collect();
			
			GameObject objMusica = GameObject.Find("ObjMusica");
			AudioSource myMusic = objMusica.GetComponent<AudioSource>();
			myMusic.clip = Resources.Load("Audio/Tema3") as AudioClip;
			myMusic.audio.Play();
			iTween.AudioTo(GameObject.Find("ObjMusica"),iTween.Hash("audiosource",myMusic,"volume",0.5f,"time",1));
		}

    IEnumerator Carrega()
    {
        yield return new WaitForSeconds(1);
		for (int i = 1; i <= 4; i++)
			{
				GameObject.Find("Produto"+i).GetComponent<mudaUpgrades>().controle = 0;
			}
			
		controle = 0;
			
		if (lojaAtual == "Adesivos")
		{
			// The key is the prefix plus the guitar index, e.g. index 3 gives "adesivoGuitarra3".
			// compraUpgrade writes and deletes this same key.
			if(PlayerPrefs.HasKey("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso").ToString()))
			{
				upgrade = PlayerPrefs.GetString("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso").ToString());
				adesivo = PlayerPrefs.GetString("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso").ToString());
			}
		}
			
		guitarraAtual = PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso").ToString());
			
		// Loads Guitarras/<name>PF. The rename strips Unity's "(Clone)" suffix so the Find by name
		// further down locates this instance.
		guitarra = Instantiate(Resources.Load("Guitarras/"+guitarraAtual+"PF")) as GameObject;
		guitarra.name = guitarraAtual+"PF";
		guitarra.transform.localPosition = new Vector3(7,1.55f,-8.9f);
			
		guitarra.transform.localScale = new Vector3(38,38,38);
		guitarra.transform.eulerAngles = new Vector3(340,185,270);

		iTween.MoveTo(guitarra,iTween.Hash("position",new Vector3(.3f,1.39f,-8.9f),"time",1));
		
		GameObject.Find("ProdutoNome").transform.localPosition = new Vector3(-900,413,0);
		iTween.MoveTo(GameObject.Find("ProdutoNome"),iTween.Hash("position",new Vector3(-320,413,0),"time",1,"islocal",true));

		componente = guitarra.GetComponent<variaveisGuitarras>();
		GameObject.Find("ProdutoNome").GetComponent<UILabel>().text = componente.nomeJogo;

		GameObject pecaAdesivo = GameObject.Find("adesivo");
		// Hides the sticker on the guitar by giving it zero alpha.
		pecaAdesivo.renderer.material.SetColor("_Color", new Color(0,0,0,0));

		if(PlayerPrefs.HasKey("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso").ToString()))
		{
			// The saved sticker name doubles as the name of its grid button, so the grid can
			// centre on it.
			GameObject BotaoAtivo = GameObject.Find(PlayerPrefs.GetString("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso").ToString()));
			GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().clicado = 1;
			GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().objeto = BotaoAtivo.transform;
			GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().Recenter();
			
			// The tier loop below reassigns componenteUp, so after Carrega it refers to adesivo28.
			componenteUp = BotaoAtivo.GetComponent<variaveisProdutos>();

		} else {
			
			GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().clicado = 1;
			GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().objeto = GameObject.Find("adesivo01").transform;
			GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().Recenter();
			
			componenteUp = GameObject.Find("adesivo01").GetComponent<variaveisProdutos>();
		}

		quantidadeCompras = PlayerPrefs.GetInt("quantidadeGuitarras");
		variaveisGuitarras guita = GameObject.Find(guitarraAtual+"PF").GetComponent<variaveisGuitarras>();
		tierGuita = guita.tier;
		
		// Tier picks the markup: tier 1 adds nothing, tier 2 adds 59%, up to tier 6 adding 980%.
		switch (tierGuita)
		{
		case (1):
			pct = 0;
			break;
		case (2):
			pct = 59;
			break;
		case (3):
			pct = 200;
			break;
		case (4):
			pct = 440;
			break;
		case (5):
			pct = 760;
			break;
		case (6):
			pct = 980;
			break;
		}
		
		// Visits the 28 sticker buttons; indices below 10 get a leading zero, so the names run
		// adesivo01 through adesivo28.
		for (int i = 1; i < 29; i++)
		{
			if (i <= 9)
			{
				componenteUp = GameObject.Find("adesivo0"+i).GetComponent<variaveisProdutos>();
			} else {
				componenteUp = GameObject.Find("adesivo"+i).GetComponent<variaveisProdutos>();
			}
			
			if (componenteUp.preco > 0)
			{
				// Example with price 100 at tier 3 (pct 200): 100 + floor(100*200/100) = 300. The
				// change is made in place, so compraUpgrade later charges the raised value.
				componenteUp.preco = componenteUp.preco+(Mathf.FloorToInt(componenteUp.preco*pct/100));
			}
			if (componenteUp.estrelas > 0)
			{
				componenteUp.estrelas = componenteUp.estrelas+(Mathf.FloorToInt(componenteUp.estrelas*pct/100));
			}
			componenteUp.skill = componenteUp.skill+(Mathf.FloorToInt(componenteUp.skill*pct/100));
			
		}
		GameObject.Find("BarraPoder").transform.localScale = new Vector3(1,12,1);
		GameObject.Find("BarraPoderExtra").transform.localScale = new Vector3(1,12,1);
		
		// Scans the saved guitar slots 1..quantidadeGuitarras for the one with this name. If
		// several match, the last one's colour wins.
		for (int i = 1; i <= quantidadeCompras; i++)
		{
			if (PlayerPrefs.GetString("nomeGuitarra"+i.ToString()) == guitarraAtual)
			{
				jaComprada = 1;
				if (guita.custom == false)
				{
					// Drops the first five characters, the "RGBA(" prefix, and splits on commas.
					// Only the first three parts are parsed, invariantly, and alpha is forced to
					// 1.
					string[] cor = PlayerPrefs.GetString("corGuitarra"+(i)).Substring(5).Split(',');
					GameObject.Find("base").renderer.material.color = new Color(float.Parse(cor[0], CultureInfo.InvariantCulture),float.Parse(cor[1], CultureInfo.InvariantCulture),float.Parse(cor[2], CultureInfo.InvariantCulture),1);
					corTemp = GameObject.Find("base").renderer.material.color;
				}
			}
		}
		if (guita.custom == false)
		{
			// Compares the formatted text, so a colour matches only when its three-decimal
			// rendering equals a listed string exactly. When no save matched, corTemp keeps its
			// default and no texture changes.
			if (corTemp.ToString() == "RGBA(0.984, 0.545, 0.004, 1.000)" || corTemp.ToString() == "RGBA(0.914, 0.529, 0.180, 1.000)")
			{
				GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/EpiphoneGibsonBaseSun") as Texture;
			} else if (corTemp.ToString() == "RGBA(0.761, 0.561, 0.161, 1.000)" || corTemp.ToString() == "RGBA(0.761, 0.565, 0.173, 1.000)")
			{
				GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/FenderJaguarJazzmasterBaseSun") as Texture;
			} else if (corTemp.ToString() == "RGBA(0.965, 0.624, 0.110, 1.000)")
			{
				GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSun") as Texture;
			} else if (corTemp.ToString() == "RGBA(0.063, 0.353, 0.647, 1.000)")
			{
				GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSunAzul") as Texture;
			}
			
		}
		
		iTween.MoveTo(GameObject.Find("VoltaLojaUpgrades"),iTween.Hash("position",new Vector3(-297,266,9),"time",.3f,"islocal",true));
		
		// A second wait lets the slide-in tweens finish before zoom is re-enabled.
		yield return new WaitForSeconds(1);
		GameObject.Find("Zoom").collider.enabled = true;
		iTween.ScaleTo(GameObject.Find("SpriteZoom"),iTween.Hash("scale",new Vector3(54,54,1),"time",1));
		
    }

}

/*
 * Builds the guitar showroom for the tier saved in PlayerPrefs. Start fades the camera in, starts
 * the theme music and maps the tier (1 to 6) to a prefab name in guitarraAtual. It then launches
 * the Carrega coroutine. During tutorial step 2 it either opens prompt 7 with the tier buttons
 * locked or moves on to the band scene. Carrega spawns and animates the guitar, reads its stats
 * from variaveisGuitarras and checks the saved purchase slots. From that it shows either the
 * stored color and status button or a color picker and purchase buttons. PromptTutorial and
 * Tutorial drive the tutorial overlays through objPontos, which Start assigns.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class carregaGuitarra : MonoBehaviour 
{	
	/// <summary>
	/// Copy of the prefab's colors, filled only when the guitar is not owned.
	/// </summary>
	public Color[] conjCores;
	public Color corAtual;
	public string guitarraAtual;
	public GameObject guitarra;
	public variaveisGuitarras componente;
	public string tipoMoeda;
	public GameObject listItemPrefab;
	
	Color transparente;
	/// <summary>
	/// Number of purchase slots, read from "quantidadeGuitarras"; slots are numbered from 1.
	/// </summary>
	int quantidadeCompras;
	/// <summary>
	/// Set to 1 when a purchase slot holds guitarraAtual; starts at 0 and nothing here sets it
	/// back.
	/// </summary>
	int jaComprada;
	/// <summary>
	/// Slot index of the matching purchase, passed on to the "JaComprada" object.
	/// </summary>
	int posicaoGuitarra;
	/// <summary>
	/// Carrega resets the objects "Guita1" to "Guita" plus this count, so it must not exceed the
	/// buttons in the scene.
	/// </summary>
	public int contagem;
	public int inicia = 1;
	public somaPontos objPontos;
	GameObject prompt;
	
	// Use this for initialization
	void Start() 
	{	
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1f,0.7f);
		// Releases assets no longer referenced before the music and guitar prefab are loaded.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		AudioSource musica = GameObject.Find("ObjMusica").GetComponent<AudioSource>();
		musica.clip = Resources.Load("Audio/Tema3") as AudioClip;
		musica.audio.Play();
		// Fades the music volume to 0.5 over one second.
		iTween.AudioTo(GameObject.Find("ObjMusica"),iTween.Hash("audiosource",musica,"volume",0.5f,"time",1));
		
		// Any tier outside 1 to 6 leaves guitarraAtual at its inspector value, and Carrega loads
		// that name.
		switch(PlayerPrefs.GetInt("tier"))
		{
			case 1:
			guitarraAtual = "KramerStriker";
			break;
			
			case 2:
			guitarraAtual = "GibsonSG";
			break;
			
			case 3:
			guitarraAtual = "CustomYoung";
			break;
			
			case 4:
			guitarraAtual = "CustomSlash";
			break;
			
			case 5:
			guitarraAtual = "CustomNoel";
			break;
			
			case 6:
			guitarraAtual = "KramerWarlock";
			break;
		}
		
		GameObject.Find("SetaCor").GetComponent<UISprite>().enabled = false;
		// Initialises the tier button whose number matches the saved tier.
		GameObject.Find("Tier" + PlayerPrefs.GetInt("tier")).GetComponent<mudaTier>().Inicia();
		// Carrega waits 0.8 s before doing anything, so the rest of Start (hidden arrows,
		// objPontos) is in place first.
		StartCoroutine(Carrega());
		
		GameObject.Find("Seta1").GetComponent<UISprite>().enabled = false;
		GameObject.Find("Seta2").GetComponent<UISprite>().enabled = false;
		GameObject.Find("Seta3").GetComponent<UISprite>().enabled = false;
		GameObject.Find("Seta4").GetComponent<UISprite>().enabled = false;
		
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		
		// Tutorial step 2.
		if(PlayerPrefs.GetInt("tutorial") == 2)
		{
			// No guitar bought yet: opens prompt 7, disables all six tier buttons and greys out
			// tiers 2 to 6.
			if(PlayerPrefs.GetInt("quantidadeGuitarras") == 0)
			{
				PromptTutorial(7);
				GameObject.Find("Tier1").GetComponent<UIButton>().isEnabled = false;
				for(int i = 2;i<=6;i++)
				{
					GameObject.Find("Tier"+ i).GetComponent<UIButton>().isEnabled = false;
					GameObject.Find("Background"+ i).GetComponent<UISlicedSprite>().color = new Color(0.7f,0.7f,0.7f);
					GameObject.Find("TitTier"+ i).GetComponent<UILabel>().color = new Color(0.7f,0.7f,0.7f);
				}
			}
			
			else
			{
				// A guitar is already owned, so the tutorial advances to 3 and the loading screen
				// takes the player to "MinhaBanda".
				PlayerPrefs.SetInt("tutorial",3);
				
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "MinhaBanda";
				
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
			}
		}
	}
	
	IEnumerator Carrega()

	{
		
		yield return new WaitForSeconds(0.8f);
		
		GameObject.Find("UIPanelTiers").GetComponent<UIDraggablePanel>().enabled = true;
		
		for(int a = 1; a <= 6; a++)
		{
			// Resets the controle field of the six tier buttons.
			GameObject.Find("Tier" + a).GetComponent<mudaTier>().controle = 0;
		}
		
		for(int b = 1; b <= contagem; b++)
		{
			GameObject.Find("Guita" + b).GetComponent<mudaGuitarra>().controle = 0;
		}
		
	
		// Loads "Guitarras/" + name + "PF". Renaming drops the "(Clone)" suffix Unity adds on
		// Instantiate.
		guitarra = (GameObject)Instantiate(Resources.Load("Guitarras/" + guitarraAtual +"PF"));
		guitarra.name = guitarraAtual + "PF";
		// Starts off to the side at x 7 and slides to x 0.3 over 1.6 s.
		guitarra.transform.localPosition = new Vector3(7f,1.55f,-8.9f);
		guitarra.transform.localScale = new Vector3(38f,38f,38f);
		guitarra.transform.eulerAngles = new Vector3(340f,185f,270f);
		
		
		iTween.MoveTo(guitarra,iTween.Hash
		              (
		"position",new Vector3(0.3f,1.39f,-8.9f),
		"time",1.6f
		));
		
		// The name label starts far left at x -900 and slides in to -320 over 0.8 s.
		GameObject.Find("GuitaNome").transform.localPosition = new Vector3(-900f,413f,0f);
		
		iTween.MoveTo(GameObject.Find("GuitaNome"),iTween.Hash("position",new Vector3(-320f,413f,0f),"time",0.8f,"islocal",true));
		
		// pra pegar as variáveis da guitarra
		componente = guitarra.GetComponent<variaveisGuitarras>();
		
		// nome da guitarra
		GameObject.Find("GuitaNome").GetComponent<UILabel>().text = componente.nomeJogo;
		
		// descobre quantas guitarras ele já comprou
		quantidadeCompras = PlayerPrefs.GetInt("quantidadeGuitarras");
				
		// achar adesivo
		GameObject adesivo;
		adesivo = GameObject.Find("adesivo");
		
		// The sticker is applied only if the guitar in use has this same name and has a saved
		// sticker key.
		if(PlayerPrefs.GetString("nomeGuitarra" + PlayerPrefs.GetInt("guitarraEmUso")) == guitarraAtual)
		{
			if(PlayerPrefs.HasKey("adesivoGuitarra" + PlayerPrefs.GetInt("guitarraEmUso")))
			{
				adesivo.renderer.material.mainTexture = Resources.Load("Adesivos/" + PlayerPrefs.GetString("adesivoGuitarra" + PlayerPrefs.GetInt("guitarraEmUso"))) as Texture;
			}
		}
		
		// With zero purchases the loop never runs and the guitar counts as not owned. If several
		// slots match, the last one wins.
		for(int i = 1; i<= quantidadeCompras; i++)
		{
			if(PlayerPrefs.GetString("nomeGuitarra"+i) == guitarraAtual)
			{
				jaComprada = 1;
				
				// atualizar a cor dela
				string[] cor = PlayerPrefs.GetString("corGuitarra" + i).Substring(5).Split(',');
				
				GameObject.Find("base").renderer.material.color = new Color(
					float.Parse(cor[0], CultureInfo.InvariantCulture),
					float.Parse(cor[1], CultureInfo.InvariantCulture),
					float.Parse(cor[2], CultureInfo.InvariantCulture),1f);		
				
				// diz ao objeto Main Camera qual a posição dessa guitarra pra fazer o mostraTempoGuitarra quando apertar no botãozinho
				GameObject.Find("Main Camera").GetComponent<tempoGuitarras>().posicaoGuitarra = i;

				// pega a posição da guitarra no PlayerPrefs
				posicaoGuitarra = i;
			}
		}
		
		// prepara o painel da escolha de cores
		if(jaComprada != 1)
		{
			// Builds the color picker only for guitars not yet owned.
			listItemPrefab = (GameObject)Resources.Load("Loja/Cor");
			
			// preenche um vetor com as cores
			conjCores = new Color[componente.cores.Length];
			
			for(int i = 0;i<componente.cores.Length;i++)
			{
				conjCores[i] = componente.cores[i];
				
				// Adds one grid child per prefab color, named Cor1, Cor2 and so on, each carrying
				// its color in mudaCor.
				GameObject item = NGUITools.AddChild (GameObject.Find("GridCores"), listItemPrefab);
				item.name = "Cor" + (i + 1);
				item.GetComponent<mudaCor>().cor = conjCores[i];
				// Items whose color prints as one of five fixed strings get an "S" label. The
				// match is on Color.ToString text, so the colors must print exactly as written.
				// The same strings pick base textures below.
				if(item.GetComponent<mudaCor>().cor.ToString() == "RGBA(0.984, 0.545, 0.004, 1.000)" ||
					item.GetComponent<mudaCor>().cor.ToString() ==  "RGBA(0.914, 0.529, 0.180, 1.000)")
				{
		   			item.transform.FindChild("EhSun").GetComponent<UILabel>().text = "S";
				}
				
				else if(item.GetComponent<mudaCor>().cor.ToString() == "RGBA(0.761, 0.561, 0.161, 1.000)" ||
						item.GetComponent<mudaCor>().cor.ToString() ==  "RGBA(0.761, 0.565, 0.173, 1.000)")
				{
		   			item.transform.FindChild("EhSun").GetComponent<UILabel>().text = "S";
				}
				
				else if(item.GetComponent<mudaCor>().cor.ToString() == "RGBA(0.965, 0.624, 0.110, 1.000)")
				{
		   			item.transform.FindChild("EhSun").GetComponent<UILabel>().text = "S";
				}
				
				else if(item.GetComponent<mudaCor>().cor.ToString() == "RGBA(0.063, 0.353, 0.647, 1.000)")
				{
		   			item.transform.FindChild("EhSun").GetComponent<UILabel>().text = "S";
				}
				
				// Links the item to the colors panel so dragging it scrolls the list.
				item.GetComponent<UIDragPanelContents>().draggablePanel = GameObject.Find("UIPanelCores").GetComponent<UIDraggablePanel>();
				item.transform.FindChild("Background").GetComponentInChildren<UISprite>().color = new Color(conjCores[i].r,conjCores[i].g,conjCores[i].b,1f);
				
				GameObject.Find("GridCores").GetComponent<UIGrid>().Reposition();
			}
			
		    // Non-custom guitars start in the last color of cores, which therefore must not be
		    // empty, and show the color arrow.
		    if(!componente.custom)
		   	{
				
				corAtual = new Color(conjCores[componente.cores.Length-1].r,conjCores[componente.cores.Length-1].g,conjCores[componente.cores.Length-1].b,1f);
		    	GameObject.Find("CustomLabel").GetComponent<UILabel>().text = "";
				
				GameObject.Find("SetaCor").GetComponent<UISprite>().enabled = true;
				
		   	}
			else
			{
				// Custom guitars start white and show the "Custom" label.
				corAtual = new Color(1f,1f,1f,1f);
				GameObject.Find("CustomLabel").GetComponent<UILabel>().text = "Custom";
			}
		
			GameObject.Find("base").renderer.material.color = corAtual;
			
			// caso seja epifone
			if(corAtual.ToString() == "RGBA(0.984, 0.545, 0.004, 1.000)" ||
				corAtual.ToString() ==  "RGBA(0.914, 0.529, 0.180, 1.000)")
			{
				GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/EpiphoneGibsonBaseSun") as Texture;
			}
			
			else if(corAtual.ToString() == "RGBA(0.761, 0.561, 0.161, 1.000)" ||
				corAtual.ToString() ==  "RGBA(0.761, 0.565, 0.173, 1.000)")
			{
				GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/FenderJaguarJazzmasterBaseSun") as Texture;
			}
			
			else if(corAtual.ToString() == "RGBA(0.965, 0.624, 0.110, 1.000)")
			{
				GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSun") as Texture;
			}
			else if(corAtual.ToString() == "RGBA(0.063, 0.353, 0.647, 1.000)")
			{
				GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSunAzul") as Texture;
			}
				
				GameObject.Find("GridCores").GetComponent<UIGrid>().Reposition();
		}
		
		// A star price of 0 shows only the money button, and a money price of 0 shows only the
		// star button. Otherwise stars sit at y 325 and money below at y 435. When both are 0 the
		// first branch wins.
		if(jaComprada == 0)
		{
	
			if(componente.estrelas == 0)
			{
				iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"),
					iTween.Hash("position",new Vector3(187f,325f,80f),"time",0.4f,"islocal",true));
			}
			else if(componente.preco == 0)
			{
				iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"),
					iTween.Hash("position",new Vector3(187f,325f,80f),"time",0.4f,"islocal",true));
			}
			else
			{
				iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"),
					iTween.Hash("position",new Vector3(187f,325f,80f),"time",0.4f,"islocal",true));
				
				iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"),
					iTween.Hash("position",new Vector3(187f,435f,80f),"time",0.4f,"islocal",true));
			}
		}
		else
		{
			// For an owned guitar, an "entregaGuitarra" flag of 1 shows the already-bought button;
			// otherwise the time button is shown.
			GameObject.Find("JaComprada").GetComponent<dadosGuitarra>().posicao = posicaoGuitarra;
			if(PlayerPrefs.GetInt("entregaGuitarra" + posicaoGuitarra) != 1)
			{
				iTween.MoveTo(GameObject.Find("BotaoTempo"),
					iTween.Hash("position",new Vector3(187f,325f,80f),"time",0.4f,"islocal",true));
			}
			
			else
			{
				iTween.MoveTo(GameObject.Find("BotaoJaComprada"),
					iTween.Hash("position",new Vector3(187f,325f,80f),"time",0.4f,"islocal",true));
			}
			
			GameObject.Find("SetaCor").GetComponent<UISprite>().enabled = false;
		}	

		yield return new WaitForSeconds(0.5f);

		// pra barra sair do 0
		GameObject.Find("BarraEstilo").transform.localScale = new Vector3(1f,12f,1f);
		iTween.ScaleTo(GameObject.Find("BarraEstilo"),
			iTween.Hash("scale",new Vector3(componente.estilo,12f,1f),
						"time",0.6f));
				
		GameObject.Find("BarraSom").transform.localScale = new Vector3(1f,12f,1f);
		iTween.ScaleTo(GameObject.Find("BarraSom"),
			iTween.Hash("scale",new Vector3(componente.som,12f,1f),
						"time",0.6f));
		
		GameObject.Find("BarraFacilidade").transform.localScale = new Vector3(1f,12f,1f);
		iTween.ScaleTo(GameObject.Find("BarraFacilidade"),
			iTween.Hash("scale",new Vector3(componente.facilidade,12f,1f),
						"time",0.6f));
				
		GameObject.Find("BarraPrecisao").transform.localScale = new Vector3(1f,12f,1f);
		iTween.ScaleTo(GameObject.Find("BarraPrecisao"),
			iTween.Hash("scale",new Vector3(componente.precisao,12f,1f),
						"time",0.6f));

		// Price labels are filled in even for owned guitars, whose buttons stay where they were.
		GameObject.Find("BotaoCompraDinheiro").transform.FindChild("Valor").GetComponentInChildren<UILabel>().text = componente.preco.ToString();
		GameObject.Find("BotaoCompraEstrelas").transform.FindChild("Valor").GetComponentInChildren<UILabel>().text = componente.estrelas.ToString();
			
		yield return new WaitForSeconds(0.1f);
		// The back-to-store button only appears once at least one guitar has been bought.
		if(quantidadeCompras >= 1)
		{
			iTween.MoveTo(GameObject.Find("VoltaLoja"),iTween.Hash("position",new Vector3(-297f,325f,9f),"time",0.4f,"islocal",true));
		}
	}
	
	/// <summary>
	/// Keeps a single prompt on screen by destroying any existing one. Cases 7 to 9 load the same
	/// prefab and differ only in their text keys.
	/// </summary>
	public void PromptTutorial(int qualTutorial)
	{
		if(GameObject.Find("PromptTutorial"))
		{
			Destroy(GameObject.Find("PromptTutorial"));
		}
		
		switch(qualTutorial)
		{
		case 7:
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
			break;
		case 8:
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
			break;
		
		case 9:
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
			break;
		}
		// Records the active step on objPontos, which must already be assigned in Start.
		objPontos.controleTutorial = qualTutorial;
		prompt.name = "PromptTutorial";
		prompt.transform.parent = GameObject.Find("Camera").transform;
		prompt.transform.localPosition= new Vector3(0f,0f,-300f);
		prompt.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		
		// Titles and texts are looked up by the keys "tutTitulo" or "tutTexto" plus the step
		// number.
		prompt.transform.FindChild("Titulo").GetComponent<carregaTexto>().TextoDinamico("tutTitulo" + qualTutorial);
		prompt.transform.FindChild("Frase").GetComponent<carregaTexto>().TextoDinamico("tutTexto" + qualTutorial);
		
		// Grows from 0.1 to full size over 0.5 s with an overshoot ease.
		iTween.ScaleTo(prompt,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.5f,"easetype","easeOutBack"));
		
		switch(qualTutorial)
		{
		case 7:

			// All three steps hide and disable the Retry button.
			prompt.transform.FindChild("Retry").collider.enabled = false;
			GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
			GameObject.Find("LabelRetry").GetComponent<UILabel>().text = "";
			break;
		
		case 8:
			prompt.transform.FindChild("Retry").collider.enabled = false;
			GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
			GameObject.Find("LabelRetry").GetComponent<UILabel>().text = "";
			break;
			
		case 9:
			prompt.transform.FindChild("Retry").collider.enabled = false;
			GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
			GameObject.Find("LabelRetry").GetComponent<UILabel>().text = "";
			break;
		}
	}
	
	
	/// <summary>
	/// Button entry point: frees unused assets, then runs Tutorial as a coroutine.
	/// </summary>
	public void TutorialViaBotao(int qualTutorial)
	{
		Resources.UnloadUnusedAssets();
		StartCoroutine(Tutorial(qualTutorial));
	}
	
	public IEnumerator Tutorial(int qualTutorial)
	{
		// Steps 8 and 9 open their prompt after a 0.5 s delay.
		if(qualTutorial == 8)
		{
			yield return new WaitForSeconds(0.5f);
			PromptTutorial(8);
		}

		
		// caso ele tenha apenas visto
		if(qualTutorial == 82)
		{
			iTween.MoveTo(GameObject.Find("Seta1"),
				iTween.Hash(
				"position",new Vector3(0f,-240,-117f),
				"time",0.5f,
				"islocal",true,
				"loopType","pingPong"));
			GameObject.Find("Seta1").GetComponent<UISprite>().enabled = true;
			
			// seta2
			iTween.MoveTo(GameObject.Find("Seta2"),
				iTween.Hash(
				"position",new Vector3(130f,-240,-117f),
				"time",0.5f,
				"islocal",true,
				"loopType","pingPong"));
			GameObject.Find("Seta2").GetComponent<UISprite>().enabled = true;
			
			// seta3
			iTween.MoveTo(GameObject.Find("Seta3"),
				iTween.Hash(
				"position",new Vector3(260f,-240,-117f),
				"time",0.5f,
				"islocal",true,
				"loopType","pingPong"));
			GameObject.Find("Seta3").GetComponent<UISprite>().enabled = true;
			
			// seta4
			iTween.MoveTo(GameObject.Find("Seta4"),
				iTween.Hash(
				"position",new Vector3(390f,-240,-117f),
				"time",0.5f,
				"islocal",true,
				"loopType","pingPong"));
			GameObject.Find("Seta4").GetComponent<UISprite>().enabled = true;
			
			yield return new WaitForSeconds(3f);
			GameObject.Find("Seta1").GetComponent<UISprite>().enabled = false;
			GameObject.Find("Seta2").GetComponent<UISprite>().enabled = false;
			GameObject.Find("Seta3").GetComponent<UISprite>().enabled = false;
			GameObject.Find("Seta4").GetComponent<UISprite>().enabled = false;
		}
		
		if(qualTutorial == 9)
		{
			yield return new WaitForSeconds(0.5f);
			PromptTutorial(9);
		}
	}
}

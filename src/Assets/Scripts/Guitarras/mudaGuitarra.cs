/*
 * Runs the store's guitar picker. A click or slide on a guitar button locks every tier and guitar
 * button. It then clears the previous guitar's color icons and tweens the shown model, name label
 * and purchase buttons off screen. iTween calls mudaGuita on this object when the model's exit
 * tween ends. mudaGuita unlocks the buttons, builds the selected model from Resources, fills its
 * stats, checks the purchases saved in PlayerPrefs, and picks the purchase button to show.
 * mudaCorInicial then paints the model after a short wait. The pieces share state through the
 * controle fields, carregaGuitarra's guitarraAtual and corAtual, and objects found by name.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class mudaGuitarra : MonoBehaviour {

	/// <summary>
	/// Guitar this button selects. Adding "PF" gives both the Resources prefab name and the scene
	/// object name, and the value is compared with objeto.guitarraAtual to skip reselecting the
	/// shown guitar.
	/// </summary>
	public string qualGuitarra;

	/// <summary>
	/// carregaGuitarra on "Main Camera", set in Start. It holds the shown guitar's name
	/// (guitarraAtual), its color (corAtual) and the current tier's button count (contagem).
	/// </summary>
	public carregaGuitarra objeto;

	/// <summary>
	/// Name of the guitar being replaced, captured before the exit tween; mudaGuita destroys
	/// qualAtual + "PF", so it must not change while the animation runs.
	/// </summary>
	private string qualAtual;

	public GameObject guitarra;

	public Color[] conjCores;

	public variaveisGuitarras componente;

	public GameObject listItemPrefab;

	/// <summary>
	/// Input lock: 0 accepts clicks and slides, 1 ignores them. It is set to 1 on all buttons when
	/// a transition starts and back to 0 in mudaGuita, so only one transition runs at a time.
	/// </summary>
	public int controle;
	/// <summary>
	/// Re-read from VariavelTier on each input so the right GridUITier is recentered.
	/// </summary>
	public int tier = 1;
	
	/// <summary>
	/// Value of PlayerPrefs "quantidadeGuitarras"; purchase keys are numbered 1 to this count.
	/// </summary>
	private int quantidadeCompras;
	/// <summary>
	/// Set to 1 when the selected guitar is found among the saved purchases.
	/// </summary>
	private int jaComprada;
	/// <summary>
	/// 1-based purchase slot of the selected guitar, used as the suffix of keys like
	/// "entregaGuitarra".
	/// </summary>
	private int posicaoGuitarra;
	
	public void Start()
	{
		// Caches the shared carregaGuitarra on "Main Camera" and the guitar shown at that moment.
		objeto = GameObject.Find("Main Camera").GetComponent<carregaGuitarra>();
		qualAtual = objeto.guitarraAtual;

	}

	void OnClick()
	{

		// Tier is read from the shared VariavelTier object, not from the cached field.
		tier = GameObject.Find("VariavelTier").GetComponent<variavelTier>().tier;

		if (controle == 0)
		{
			// Clicking the guitar already on screen does nothing.
			if (qualGuitarra != objeto.guitarraAtual)
			{

				// Tier scrolling stays disabled until mudaGuita re-enables it.
				GameObject.Find("UIPanelTiers").GetComponent<UIDraggablePanel>().enabled = false;

				// Desabilita ativação das outras guitarras nos tiers 
				for (int i = 1; i <= 6; i++)
				{
					GameObject.Find("Tier" + i).GetComponent<mudaTier>().controle = 1;
				}
				// contagem is the child count of the current tier grid, set in mudaTier.trocaTier;
				// the buttons are named Guita1 to GuitaN.
				for (int i = 1; i <= objeto.contagem; i++)
				{
					GameObject.Find("Guita" + i).GetComponent<mudaGuitarra>().controle = 1;
				}
				
				controle = 1;
				qualAtual = objeto.guitarraAtual;
				
				// The outgoing model's component tells how many color icons exist; for example,
				// with 3 colors the loop destroys Cor1, Cor2 and Cor3.
				componente = GameObject.Find(qualAtual + "PF").GetComponent<variaveisGuitarras>();	
				
				// Destrói os icones de cor da guitarra que estava em cima
				conjCores = new Color[componente.cores.Length];	
				
				for(int i=0;i<componente.cores.Length;i++)
				{
					Destroy(GameObject.Find("Cor" + (i+1)));
				}
				
				GameObject.Find("GridCores").GetComponent<UIGrid>().Reposition();
				
				conjCores = new Color[0];
				
				//Nome da guitarra sai de cena
				iTween.MoveTo(GameObject.Find("GuitaNome"), iTween.Hash("position",new Vector3(-900f, 413f, 0f), "time", 1, "islocal",true));
				
				//Guitarra que está em cena vai embora, a outra entra, terminando a animação com a função Muda para configurar a nova guitarra
				iTween.MoveTo(GameObject.Find(qualAtual + "PF"), iTween.Hash("position", new Vector3(-8.5f, 1.28f, -8.9f), "time", 1, "oncomplete", "mudaGuita", "oncompletetarget", gameObject));
				
				// Points the current tier grid's UICenterOnChild at this button and recenters, so
				// the chosen guitar scrolls to the middle.
				GameObject.Find("GridUITier" + tier).GetComponent<UICenterOnChild>().clicado = 1;
				GameObject.Find("GridUITier" + tier).GetComponent<UICenterOnChild>().objeto = gameObject.transform;
				GameObject.Find("GridUITier" + tier).GetComponent<UICenterOnChild>().Recenter();
				
				// Color arrow stays hidden until mudaGuita decides whether color icons are shown.
				GameObject.Find("SetaCor").GetComponent<UISprite>().enabled = false;

				// All four purchase buttons go to local (238, -500, 80). mudaGuita later brings
				// back only the relevant ones at y 325 or 435.
				iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position", new Vector3(238f, -500f, 80f), "time", 0.4f, "islocal", true));
				iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position", new Vector3(238f, -500f, 80f), "time", 0.4f, "islocal", true));
                iTween.MoveTo(GameObject.Find("BotaoJaComprada"), iTween.Hash("position", new Vector3(238f, -500f, 80f), "time", 0.4f, "islocal",true));
                iTween.MoveTo(GameObject.Find("BotaoTempo"), iTween.Hash("position", new Vector3(238f, -500f, 80f), "time", 0.4f, "islocal",true));
			}
		}
	}

	/// <summary>
	/// Same transition as OnClick, but it also requires objeto to be set, and the model's exit
	/// target differs slightly.
	/// </summary>
	public void OnSlide()
	{
		tier = GameObject.Find("VariavelTier").GetComponent<variavelTier>().tier;
		
		if (controle == 0 && objeto != null)
		{
			
			if (qualGuitarra != objeto.guitarraAtual)
			{
				
				GameObject.Find("UIPanelTiers").GetComponent<UIDraggablePanel>().enabled = false;				
				// Desabilita ativação das outras guitarras nos tiers 
				for (int i = 1; i <= 6; i++)
				{
					GameObject.Find("Tier" + i).GetComponent<mudaTier>().controle = 1;
				}
				for (int i = 1; i <= objeto.contagem; i++)
				{
					GameObject.Find("Guita" + i).GetComponent<mudaGuitarra>().controle = 1;
				}
				
				controle = 1;
				qualAtual = objeto.guitarraAtual;
				
				componente = GameObject.Find(qualAtual + "PF").GetComponent<variaveisGuitarras>();
				
				// Destrói os icones de cor da guitarra que estava em cima
				conjCores = new Color[componente.cores.Length];	
				
				for(int i=0;i<componente.cores.Length;i++)
				{
					Destroy(GameObject.Find("Cor" + (i+1)));
				}
				
				GameObject.Find("GridCores").GetComponent<UIGrid>().Reposition();
				
				conjCores = new Color[0];
				
				// Nome da guitarra sai de cena
				iTween.MoveTo(GameObject.Find("GuitaNome"), iTween.Hash("position", new Vector3(-900f, 413f, 0f), "time", 1, "islocal",true));
				
				//Guitarra que está em cena vai embora, a outra entra, terminando a animação com a função Muda para configurar a nova guitarra
				iTween.MoveTo(GameObject.Find(qualAtual + "PF"), iTween.Hash("position", new Vector3(-8.5f, 1.25f, -8.7f), "time", 1, "oncomplete", "mudaGuita", "oncompletetarget", gameObject));
				
				GameObject.Find("GridUITier" + tier).GetComponent<UICenterOnChild>().clicado = 1;
				GameObject.Find("GridUITier" + tier).GetComponent<UICenterOnChild>().objeto = gameObject.transform;
				GameObject.Find("GridUITier" + tier).GetComponent<UICenterOnChild>().Recenter();
				
				GameObject.Find("SetaCor").GetComponent<UISprite>().enabled = false;

				iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position", new Vector3(238f, -500f, 80f), "time", 0.4f, "islocal", true));
                iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position", new Vector3(238f, -500f, 80f), "time", 0.4f, "islocal", true));
                iTween.MoveTo(GameObject.Find("BotaoJaComprada"), iTween.Hash("position", new Vector3(238f, -500f, 80f), "time", 0.4f, "islocal", true));
                iTween.MoveTo(GameObject.Find("BotaoTempo"), iTween.Hash("position", new Vector3(238f, -500f, 80f), "time", 0.4f, "islocal", true));			
			}
		}		
	}
	
	//Configura a guitarra
	public void mudaGuita() 
	{
		// Frees assets no longer referenced before the next prefab is loaded.
		Resources.UnloadUnusedAssets();
		
		// Undoes the locks set in OnClick and OnSlide, since the exit animation has finished.
		GameObject.Find("UIPanelTiers").GetComponent<UIDraggablePanel>().enabled = true;

		for(int i = 1; i <= 6; i++)
		{
			GameObject.Find ("Tier" + i).GetComponent<mudaTier>().controle = 0;
		}	
		
		for (int i = 1; i <= objeto.contagem; i++)
		{
			GameObject.Find("Guita" + i).GetComponent<mudaGuitarra>().controle = 0;
		}

		// Detaches and destroys the current "base" object, then the old model. Destroy takes
		// effect at the end of the frame, and mudaCorInicial waits 0.05 s before looking up "base"
		// again.
		GameObject.Find("base").transform.parent = null;	
		Destroy(GameObject.Find ("base"));
		
		Destroy(GameObject.Find(qualAtual + "PF"));
		controle = 0;
		
		// Inicializa uma nova guitarra
		guitarra = Instantiate(Resources.Load("Guitarras/"+ qualGuitarra + "PF")) as GameObject;
		guitarra.name = qualGuitarra + "PF";
		// guitarraAtual changes only here, at the end of the transition, so comparisons during the
		// animation still see the old guitar.
		objeto.guitarraAtual = qualGuitarra;
		// Spawns off to the side at x 7 and slides to x 0.3 over 1.2 s.
		guitarra.transform.localPosition = new Vector3(7f, 1.55f, -8.9f);
		guitarra.transform.localScale = new Vector3(38f, 38f, 38f); // Faz a guitarra ("model" vira em "model(clone)") aparecer com a escala certa
		guitarra.transform.eulerAngles = new Vector3(340f, 185f, 270f);
		
		iTween.MoveTo(guitarra, iTween.Hash("position", new Vector3(0.3f, 1.39f, -8.9f), "time", 1.2f));
		
		//Nome da nova guitarra entra em cena
		iTween.MoveTo(GameObject.Find("GuitaNome"), iTween.Hash("position",new Vector3(-320f, 413f, 0f), "time", 1, "islocal",true));

		componente = guitarra.GetComponent<variaveisGuitarras>();
		
		GameObject.Find("GuitaNome").GetComponent<UILabel>().text = componente.nomeJogo;
		
		// Each bar's x scale is the stat value itself at a fixed height of 12; for example, estilo
		// 150 gives scale (150, 12, 1).
		iTween.ScaleTo(GameObject.Find("BarraEstilo"), iTween.Hash("scale", new Vector3((float)componente.estilo, 12, 1), "time", 0.6f));
		iTween.ScaleTo(GameObject.Find("BarraSom"), iTween.Hash("scale", new Vector3((float)componente.som, 12, 1), "time", 0.6f));
		iTween.ScaleTo(GameObject.Find("BarraFacilidade"), iTween.Hash("scale", new Vector3((float)componente.facilidade, 12, 1), "time", 0.6f));
		iTween.ScaleTo(GameObject.Find("BarraPrecisao"), iTween.Hash("scale", new Vector3((float)componente.precisao, 12, 1), "time", 0.6f));
		
		quantidadeCompras = PlayerPrefs.GetInt("quantidadeGuitarras");
		// Purchases are stored 1-based as nomeGuitarra{i} and corGuitarra{i}; the loop marks the
		// selected guitar as owned if any slot holds its name.
		for (int i = 1; i <= quantidadeCompras; i++)
		{
			if (PlayerPrefs.GetString("nomeGuitarra" + i) == qualGuitarra)
			{
				jaComprada = 1;
				GameObject.Find("SetaCor").GetComponent<UISprite>().enabled = false;
				
				if(! GameObject.Find(qualGuitarra + "PF").GetComponent<variaveisGuitarras>().custom)
				{					
                    // Drops the first 5 characters, such as "RGBA(" from a Color.ToString() text,
                    // and splits on commas. "RGBA(0.984, 0.545, 0.004, 1.000)" yields "0.984", "
                    // 0.545", " 0.004", " 1.000)", and only the first three are parsed. Alpha is
                    // forced to 1.
                    string[] cor = PlayerPrefs.GetString("corGuitarra" + i).Substring(5).Split(',');
                    objeto.corAtual = new Color(float.Parse(cor[0], CultureInfo.InvariantCulture), float.Parse(cor[1], CultureInfo.InvariantCulture), float.Parse(cor[2], CultureInfo.InvariantCulture), 1);
					StartCoroutine(mudaCorInicial());
					GameObject.Find("CustomLabel").GetComponent<UILabel>().text = string.Empty;
				}
				
				else
				{
					GameObject.Find("CustomLabel").GetComponent<UILabel>().text = "Custom";
				}				
									
				// The slot index is shared with tempoGuitarras and dadosGuitarra.
				GameObject.Find("Main Camera").GetComponent<tempoGuitarras>().posicaoGuitarra = i;
				posicaoGuitarra = i;
				GameObject.Find("JaComprada").GetComponent<dadosGuitarra>().posicao = posicaoGuitarra;
			}
		}
		
		// Not owned: non-custom guitars get one selectable icon per entry in cores; custom ones
		// only show the "Custom" label.
		if(jaComprada != 1)
		{
			if(! GameObject.Find(qualGuitarra + "PF").GetComponent<variaveisGuitarras>().custom)
			{
				listItemPrefab = Resources.Load("Loja/Cor") as GameObject;
				
				// Pega as cores da guitarra e cria um icone delas de acordo com o prefab ListItem
				conjCores = new Color[componente.cores.Length];	
				
				for(int i=0;i<componente.cores.Length;i++)
				{
					conjCores[i] = componente.cores[i];
					
					// NGUITools.AddChild parents the icon under GridCores. It is named Cor1..CorN
					// so later transitions can find and destroy it by name.
					GameObject iconeCor = NGUITools.AddChild(GameObject.Find("GridCores"), listItemPrefab);
					iconeCor.name = "Cor" + (i+1);
					
					iconeCor.GetComponent<mudaCor>().cor = conjCores[i];

					// Compares the 3-decimal Color.ToString() text with fixed values. Matching
					// icons get the label "S". mudaCorInicial checks the same values to pick a
					// base texture, so both lists must stay in step.
					if(iconeCor.GetComponent<mudaCor>().cor.ToString() == "RGBA(0.984, 0.545, 0.004, 1.000)" || iconeCor.GetComponent<mudaCor>().cor.ToString() == "RGBA(0.914, 0.529, 0.180, 1.000)")
                    {
                        iconeCor.transform.FindChild("EhSun").GetComponent<UILabel>().text = "S";
                    }
                    else if(iconeCor.GetComponent<mudaCor>().cor.ToString() == "RGBA(0.761, 0.561, 0.161, 1.000)" || iconeCor.GetComponent<mudaCor>().cor.ToString() == "RGBA(0.761, 0.565, 0.173, 1.000)")
                    {
                        iconeCor.transform.FindChild("EhSun").GetComponent<UILabel>().text = "S";
                    }
                    else if(iconeCor.GetComponent<mudaCor>().cor.ToString() == "RGBA(0.965, 0.624, 0.110, 1.000)")
                    {
                        iconeCor.transform.FindChild("EhSun").GetComponent<UILabel>().text = "S";
                    }
					else if(iconeCor.GetComponent<mudaCor>().cor.ToString() == "RGBA(0.063, 0.353, 0.647, 1.000)")
                    {
                        iconeCor.transform.FindChild("EhSun").GetComponent<UILabel>().text = "S";
                    }
					
					// Dragging an icon scrolls the colors panel.
					iconeCor.GetComponent<UIDragPanelContents>().draggablePanel = GameObject.Find("UIPanelCores").GetComponent<UIDraggablePanel>();
					// Tints the icon background with the color at full opacity.
					iconeCor.transform.FindChild("Background").GetComponentInChildren<UISprite>().color = new Color(conjCores[i].r, conjCores[i].g, conjCores[i].b, 1);
				}
				
				GameObject.Find("GridCores").GetComponent<UIGrid>().Reposition();
				
				objeto.corAtual = new Color(conjCores[componente.cores.Length-1].r, conjCores[componente.cores.Length-1].g, conjCores[componente.cores.Length-1].b, 1);
				
				StartCoroutine (mudaCorInicial());	
				
				GameObject.Find("GridCores").GetComponent<UIGrid>().Reposition();
				
				GameObject.Find("GridCores").GetComponent<UICenterOnChild>().clicado = 1;
				GameObject.Find("GridCores").GetComponent<UICenterOnChild>().objeto = GameObject.Find("Cor" + componente.cores.Length).transform;
				GameObject.Find("GridCores").GetComponent<UICenterOnChild>().Recenter();
				
				GameObject.Find("CustomLabel").GetComponent<UILabel>().text = string.Empty;
				GameObject.Find("SetaCor").GetComponent<UISprite>().enabled = true;
			}
			
			else
			{
				GameObject.Find("CustomLabel").GetComponent<UILabel>().text = "Custom";
				GameObject.Find("SetaCor").GetComponent<UISprite>().enabled = false;
			}
		} 
		
		// Price labels are filled whether or not the guitar is owned.
		GameObject.Find("BotaoCompraDinheiro").transform.FindChild("Valor").GetComponentInChildren<UILabel>().text = componente.preco.ToString();
		GameObject.Find("BotaoCompraEstrelas").transform.FindChild("Valor").GetComponentInChildren<UILabel>().text = componente.estrelas.ToString();
		
		if (jaComprada == 0)
		{
			// Not owned. estrelas 0 shows only the money button, preco 0 shows only the stars
			// button, and otherwise stars goes to y 325 with money above at y 435. If both are 0,
			// the money button is shown.
			if(componente.estrelas == 0)
			{			
				iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position", new Vector3(187f, 325f, 80f), "time", 0.4f, "islocal", true)); 	
			}			
			else if(componente.preco == 0)
			{
				iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position", new Vector3(187f, 325f, 80f), "time", 0.4f, "islocal", true)); 	
			}			
			else
			{
				iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position", new Vector3(187f, 325f, 80f), "time", 0.4f, "islocal", true)); 	
				iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position", new Vector3(187f, 435f, 80f), "time", 0.4f, "islocal", true)); 	
			}
		}	
		else
		{
			// Owned. The slot's "entregaGuitarra" key decides: 1 shows BotaoJaComprada, and any
			// other value, including a missing key, shows BotaoTempo.
			if (PlayerPrefs.GetInt("entregaGuitarra" + posicaoGuitarra) != 1)
			{
				iTween.MoveTo(GameObject.Find("BotaoTempo"), iTween.Hash("position", new Vector3(187f, 325f, 80f), "time", 0.4f, "islocal", true));
			}
			else
			{
				iTween.MoveTo(GameObject.Find("BotaoJaComprada"), iTween.Hash("position", new Vector3(187f, 325f, 80f), "time", 0.4f, "islocal", true));
			}
		}	
	}
	
	/// <summary>
	/// Waits 0.05 s, then applies a saved sticker if this guitar is the one in use, paints "base"
	/// with corAtual, and for non-custom guitars swaps the base texture for specific colors.
	/// </summary>
	IEnumerator mudaCorInicial() 
	{
		yield return new WaitForSeconds(0.05f);
		GameObject child = GameObject.Find("adesivo");
		// "guitarraEmUso" holds a purchase slot number, and that slot's name must match this
		// guitar.
		if(PlayerPrefs.GetString("nomeGuitarra" + PlayerPrefs.GetInt("guitarraEmUso")) == qualGuitarra)
		{
			if(PlayerPrefs.HasKey("adesivoGuitarra" + PlayerPrefs.GetInt("guitarraEmUso")))
			{
				child.renderer.material.mainTexture = Resources.Load("Adesivos/" + PlayerPrefs.GetString("adesivoGuitarra" + PlayerPrefs.GetInt("guitarraEmUso"))) as Texture;
			}
		}		
		
		// corAtual was set either from the saved color or from the last color of the list.
		GameObject.Find("base").renderer.material.color = objeto.corAtual;
		
		variaveisGuitarras guita = GameObject.Find(qualGuitarra + "PF").GetComponent<variaveisGuitarras>();
		
		if(!guita.custom)
		{	
			// Exact text match on Color.ToString(), which rounds to 3 decimals, so colors that
			// differ only beyond the third decimal still match.
			if(objeto.corAtual.ToString() == "RGBA(0.984, 0.545, 0.004, 1.000)" || objeto.corAtual.ToString() == "RGBA(0.914, 0.529, 0.180, 1.000)")
	        {
	       		GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/EpiphoneGibsonBaseSun") as Texture;
	        }
	        else if(objeto.corAtual.ToString() == "RGBA(0.761, 0.561, 0.161, 1.000)" || objeto.corAtual.ToString() == "RGBA(0.761, 0.565, 0.173, 1.000)")
	        {
	        	GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/FenderJaguarJazzmasterBaseSun") as Texture;
	        }
	        else if(objeto.corAtual.ToString() == "RGBA(0.965, 0.624, 0.110, 1.000)")
	        {	
	        	GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSun") as Texture;
	        }
			else if(objeto.corAtual.ToString() == "RGBA(0.063, 0.353, 0.647, 1.000)")
	        {	
	        	GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSunAzul") as Texture;
	        }
		}
		
		
	}
	
}

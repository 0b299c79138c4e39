/*
 * Handles the store's tier buttons, Tier1 to Tier6. Selecting a tier replaces the guitar grid in
 * UIPanelClippedView with the GridUITier<n> prefab, stores the tier in variavelTier, and locks the
 * new grid's guitar buttons. Except on the first display, it also clears the color icons and
 * tweens the shown guitar and purchase buttons out. iTween then calls mudaGuita, which unlocks the
 * tiers and hands loading to Guita1's mudaGuitarra.mudaGuita. That call loads the tier's first
 * guitar and unlocks the guitar buttons.
 */
using UnityEngine;

public class mudaTier : MonoBehaviour {

	/// <summary>
	/// Tier number matching this button's name "Tier&lt;n&gt;" and the prefab
	/// "Loja/GridUITier&lt;n&gt;".
	/// </summary>
	public int tier;
	public GameObject botoes;
	
	public string qualGuitarra;

	public carregaGuitarra objeto;

	private string qualAtual;

	public GameObject guitarra;

	public Color[] conjCores;

	public variaveisGuitarras componente;

	public GameObject listItemPrefab;

	/// <summary>
	/// Input lock shared with the other tier buttons: 0 accepts input, and 1 is set during a tier
	/// change until mudaGuita runs.
	/// </summary>
	public int controle;
	
	/// <summary>
	/// Centers the tiers grid on this button without changing the tier.
	/// </summary>
	public void Inicia()
	{
		
		GameObject.Find("GridUITiers").GetComponent<UICenterOnChild>().clicado = 1;
		GameObject.Find("GridUITiers").GetComponent<UICenterOnChild>().objeto = gameObject.transform;
		GameObject.Find("GridUITiers").GetComponent<UICenterOnChild>().Recenter();
	}
	
	void OnClick()
	{
		if(controle == 0)
		{
			// Acts on a different tier, or on the first display (inicial == 1), when the starting
			// tier may equal the stored one.
			if(tier != GameObject.Find("VariavelTier").GetComponent<variavelTier>().tier || GameObject.Find("VariavelTier").GetComponent<variavelTier>().inicial == 1)
			{
				
				GameObject.Find("GridUITiers").GetComponent<UICenterOnChild>().clicado = 1;
				GameObject.Find("GridUITiers").GetComponent<UICenterOnChild>().objeto = gameObject.transform;
				GameObject.Find("GridUITiers").GetComponent<UICenterOnChild>().Recenter();
				
				trocaTier();
				
				GameObject.Find("UIPanelTiers").GetComponent<UIDraggablePanel>().enabled = false;
				
				GameObject.Find("SetaCor").GetComponent<UISprite>().enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Same as OnClick without recentering the tiers grid.
	/// </summary>
	public void OnSlide()
	{
		if(controle == 0)
		{
			if(tier != GameObject.Find("VariavelTier").GetComponent<variavelTier>().tier || GameObject.Find("VariavelTier").GetComponent<variavelTier>().inicial == 1)
			{
				
				trocaTier();
				
				GameObject.Find("UIPanelTiers").GetComponent<UIDraggablePanel>().enabled = false;
				
				GameObject.Find("SetaCor").GetComponent<UISprite>().enabled = false;
			}
		}		
	}
	
	void trocaTier()
	{		
		// Removes the previous tier's grid and anything else under the clipped view.
		foreach (Transform child in GameObject.Find("UIPanelClippedView").transform)
		{
			Destroy(child.gameObject);
	    }	
		
		botoes = Resources.Load("Loja/GridUITier"+tier) as GameObject;
		
		GameObject grid = NGUITools.AddChild(GameObject.Find("UIPanelClippedView"), botoes);
		grid.name = "GridUITier"+tier;
		grid.transform.parent = GameObject.Find("UIPanelClippedView").transform;
		grid.GetComponent<UICenterOnChild>().enabled = true;
		grid.transform.localPosition = new Vector3(0f, -30f, 0f);
		
		GameObject.Find("VariavelTier").GetComponent<variavelTier>().tier = tier;
		
		GameObject.Find("GridUITier"+tier).GetComponent<UIGrid>().Reposition();
		
		objeto = GameObject.Find("Main Camera").GetComponent<carregaGuitarra>();
		qualAtual = objeto.guitarraAtual;
		
		// Button count of the new grid, used by mudaGuitarra's loops over Guita1..GuitaN.
		objeto.contagem = GameObject.Find("GridUITier"+tier).transform.childCount;
		
		for (int i = 1; i <= objeto.contagem; i++)
		{
			// Looked up under the new grid's transform, locking its buttons until a guitar
			// finishes loading.
			grid.transform.FindChild("Guita" + i).GetComponent<mudaGuitarra>().controle = 1;
		}
		
		//Caso não seja o primeiro clique nas UIs tier, ou seja quando apenas quando a primeira aparece, limpar a guitarra na tela
		// e posicionar um à frente que combine com o nivel
		if(GameObject.Find("VariavelTier").GetComponent<variavelTier>().inicial == 0)
		{
			// Skipped on the first display. Otherwise it reads the outgoing guitar's color count
			// to destroy its icons Cor1..CorN.
			componente = GameObject.Find(qualAtual + "PF").GetComponent<variaveisGuitarras>();	
		
			// Destrói o conjunto de cores da guitarra anterior
			conjCores = new Color[componente.cores.Length];	
			
			for(int i=0;i<componente.cores.Length;i++)
			{
				Destroy(GameObject.Find("Cor" + (i+1)));
			}
			
			// Limpar o conjunto de cores
			conjCores = new Color[0];
			
			iTween.MoveTo(GameObject.Find("GuitaNome"), iTween.Hash("position", new Vector3(-900f, 434f, 0f), "time", 1, "islocal", true));
				
			// Faz a guitarra atual sair de cena
			iTween.MoveTo(GameObject.Find(qualAtual + "PF"), iTween.Hash("position", new Vector3(-8.5f, 1.25f, -8.7f), "time", 1, "oncomplete", "mudaGuita", "oncompletetarget", gameObject));
			
			iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position", new Vector3(238f, -500f, 80f), "time", 1, "islocal", true));
		    iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position", new Vector3(238f, -500f, 80f), "time", 1, "islocal", true));
		    iTween.MoveTo(GameObject.Find("BotaoJaComprada"), iTween.Hash("position", new Vector3(238f, -500f, 80f), "time", 1, "islocal",true));
		    iTween.MoveTo(GameObject.Find("BotaoTempo"), iTween.Hash("position", new Vector3(238f, -500f, 80f), "time", 1, "islocal",true));			
		} 
		
		// From here on every tier change runs the exit animation.
		GameObject.Find("VariavelTier").GetComponent<variavelTier>().inicial = 0;
		
		// Includes this button; mudaGuita releases the lock.
		for (int i = 1; i <= 6; i++)
		{
			GameObject.Find("Tier" + i).GetComponent<mudaTier>().controle = 1;
		}
	}
	
	/// <summary>
	/// Called by iTween when the outgoing guitar's exit tween ends.
	/// </summary>
	public void mudaGuita() 
	{		
		for (int i = 1; i <= 6; i++)
		{
			GameObject.Find("Tier" + i).GetComponent<mudaTier>().controle = 0;
		}
		GameObject.Find("UIPanelTiers").GetComponent<UIDraggablePanel>().enabled = true;
				
		Destroy(GameObject.Find(qualAtual + "PF"));
		
		// Guita1's handler builds its guitar as the new current one and also resets controle on
		// every Guita button.
		GameObject.Find("Guita1").GetComponent<mudaGuitarra>().mudaGuita();
		
		// Scrolls the new tier grid so Guita1 is centered.
		GameObject.Find("GridUITier" + tier).GetComponent<UICenterOnChild>().clicado = 1;
		GameObject.Find("GridUITier" + tier).GetComponent<UICenterOnChild>().objeto = GameObject.Find("Guita1").transform;
		GameObject.Find("GridUITier" + tier).GetComponent<UICenterOnChild>().Recenter();

	}
}

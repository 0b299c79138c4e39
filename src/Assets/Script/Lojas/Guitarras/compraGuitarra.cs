//Script usado no botão Yes/No do prompt de compra de guitarra (preenchido pelo promptGuitarras)
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Handles both buttons of the guitar purchase prompt: the same component sits on Yes and No and
/// branches on the object's name. On Yes it charges money or stars from PlayerPrefs, then closes
/// the prompt and records the guitar in the next owned slot. On No it only closes the prompt.
/// </summary>
public class compraGuitarra : MonoBehaviour
{
	//Chama objetos
	public carregaGuitarra objeto;
	
	//Variáveis
	private string tipoMoeda;
	/// <summary>
	/// Set on Yes and read again by Comprou half a second later, so the purchase is recorded under
	/// the guitar chosen at click time.
	/// </summary>
	private string guitarra;
	private variaveisGuitarras componente;
	
	private void OnClick()
	{
		//Pega tipo de compra
		tipoMoeda = GameObject.Find("Main Camera").GetComponent<carregaGuitarra>().tipoMoeda;
		
		//Verifica se comprou ou não
		if(name == "Yes")
		{
			//Pega objeto
			objeto = GameObject.Find("Main Camera").GetComponent<carregaGuitarra>();
			guitarra = objeto.guitarraAtual;
			
			componente = GameObject.Find(guitarra + "PF").GetComponent<variaveisGuitarras>();
			
			//Verifica dinheiro
			if((tipoMoeda == "CompraDinheiro") && (componente.preco > 0))
			{
				if(PlayerPrefs.GetInt("dinheiro") >= componente.preco)
				{
					// Example: with dinheiro 500 and preco 300 the balance becomes 200. An exact
					// balance is enough because the check uses >=.
					PlayerPrefs.SetInt("dinheiro", (PlayerPrefs.GetInt("dinheiro") - componente.preco));
					
					iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
					// Comprou waits 0.5 s, the same time the prompt takes to shrink, before
					// writing the purchase.
					StartCoroutine(Comprou());
				}else{
					// When funds are short, the purchase panel shrinks over 0.3 s and SemDinheiro
					// then opens the warning inside the same PromptBox.
					iTween.ScaleTo(GameObject.Find("CompraGuitarra"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.3f, "oncomplete", "SemDinheiro", "oncompletetarget", gameObject));
				}
			}
			
			if((tipoMoeda == "CompraEstrelas") && (componente.estrelas > 0))
			{
				if(PlayerPrefs.GetInt("estrelas") >= componente.estrelas)
				{
					PlayerPrefs.SetInt("estrelas", (PlayerPrefs.GetInt("estrelas") - componente.estrelas));
					
					iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
					StartCoroutine(Comprou());
				}else{
					iTween.ScaleTo(GameObject.Find("CompraGuitarra"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.3f, "oncomplete", "SemDinheiro", "oncompletetarget", gameObject));
				}
			}
			
		} else {
			//tira prompt
			iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
		}
	}
	
	private IEnumerator Comprou()
	{
		yield return new WaitForSeconds(0.5f);
		
		//Guarda a guitarra na próxima posição
		int n = PlayerPrefs.GetInt("quantidadeGuitarras") + 1;
		PlayerPrefs.SetInt("quantidadeGuitarras", n);
		PlayerPrefs.SetString("nomeGuitarra" + n, guitarra);
		PlayerPrefs.SetString("nomeJogoGuitarra" + n, componente.nomeJogo);
		PlayerPrefs.SetString("corGuitarra" + n, objeto.corAtual.ToString());
		PlayerPrefs.SetInt("pontosGuitarra" + n, componente.skill);
		// Stores the arrival moment as text, now plus componente.tempo seconds. The notification
		// below uses the same delay.
		PlayerPrefs.SetString("tempoGuitarra" + n, DateTime.Now.AddSeconds(componente.tempo).ToString("dd/MM/yyyy-HH:mm:ss"));
		// A value of 0 marks the guitar as not yet delivered. carregaMinhaBanda enables a guitar's
		// button only once this key is 1.
		PlayerPrefs.SetInt("entregaGuitarra" + n, 0);
		
		//Notificação
		EtceteraAndroid.scheduleNotification(componente.tempo, "The guitar " + componente.nomeJogo + " has arrived!",
											 "Let's rock!",
											 "The guitar " + componente.nomeJogo + " has arrived!",
											 string.Empty);
		
		//Tira as cores e mostra o tempo de entrega
		for(int i = 0; i < componente.cores.Length; i++)
		{
			Destroy(GameObject.Find("Cor" + (i + 1)));
		}
		GameObject.Find("SetaCor").GetComponent<UISprite>().enabled = false;
		
		GameObject.Find("Main Camera").GetComponent<tempoGuitarras>().posicaoGuitarra = n;
		GameObject.Find("JaComprada").GetComponent<dadosGuitarra>().posicao = n;
		
		iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position", new Vector3(238, -500, 80), "time", 1, "islocal", true));
		iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position", new Vector3(238, -500, 80), "time", 1, "islocal", true));
		iTween.MoveTo(GameObject.Find("BotaoTempo"), iTween.Hash("position", new Vector3(187, 325, 80), "time", 0.4f, "islocal", true));
		
		//Tutorial: explica a espera da entrega
		if(PlayerPrefs.GetInt("tutorial") == 2)
		{
			objeto.TutorialViaBotao(8);
		}
	}
	
	//Fecha prompt
	private void FechaPrompt()
	{
		DestroyImmediate(GameObject.Find("PromptPadrao"));
		Resources.UnloadUnusedAssets();
	}
	
	private void SemDinheiro()
	{
		GameObject dlg = Instantiate(Resources.Load("UI/DinheiroInsuficiente")) as GameObject;
		dlg.name = "DinheiroInsuficiente";
		dlg.transform.parent = GameObject.Find("PromptBox").transform;
		dlg.transform.localPosition = new Vector3(0, 0, 0);
		dlg.transform.localScale = new Vector3(1, 1, 1);
		iTween.ScaleFrom(dlg, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.5f, "easetype", "easeOutBack"));
	}
}

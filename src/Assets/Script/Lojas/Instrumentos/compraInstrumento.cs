/*
 * Runs the Yes/No buttons of the instrument purchase prompt. It reads the currency mode and the
 * selected instrument from carregaInstrumentos on the Main Camera, checks the PlayerPrefs balance,
 * takes the price off and closes the prompt. Half a second later, Comprou records the purchase for
 * the current shop together with its arrival time and schedules an Android notification. When the
 * balance is short, the purchase panel shrinks and SemDinheiro then shows an insufficient-funds
 * dialog inside PromptBox.
 */
using UnityEngine;
using System;
using System.Collections;

public class compraInstrumento : MonoBehaviour
{
	//Chama objetos
	public carregaInstrumentos objeto;
	
	//Variáveis
	private string tipoMoeda;
	/// <summary>
	/// These are filled in OnClick and read later by Comprou, so a second click before the
	/// coroutine runs would overwrite them.
	/// </summary>
	private string qualLoja;
	private string instrumento;
	private variaveisInstrumentos componente;
	
	private void OnClick()
	{
		//Pega tipo de compra
		tipoMoeda = GameObject.Find("Main Camera").GetComponent<carregaInstrumentos>().tipoMoeda;
		
		//Verifica se comprou ou não
		if(name == "Yes")
		{
			//Pega objeto
			objeto = GameObject.Find("Main Camera").GetComponent<carregaInstrumentos>();
			qualLoja = objeto.lojaAtual;
			instrumento = objeto.instrumento;
			
			componente = GameObject.Find(instrumento).GetComponent<variaveisInstrumentos>();
			
			//Verifica dinheiro
			if((tipoMoeda == "CompraDinheiro") && (componente.preco > 0))
			{
				// A balance equal to the price is enough. For example, dinheiro 500 with preco 500
				// leaves 0. When the matching price is zero, neither branch runs and the prompt
				// stays open.
				if(PlayerPrefs.GetInt("dinheiro") >= componente.preco)
				{
					//Atualiza o din
					PlayerPrefs.SetInt("dinheiro", (PlayerPrefs.GetInt("dinheiro") - componente.preco));
					
					//Compra
					iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
					// Comprou waits the same 0.5 s as the shrink tween, so the bookkeeping happens
					// once the prompt has closed.
					StartCoroutine(Comprou());
				}else{
					// When this shrink finishes, iTween calls SemDinheiro on this object.
					iTween.ScaleTo(GameObject.Find("CompraInstrumento"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.3f, "oncomplete", "SemDinheiro", "oncompletetarget", gameObject));
				}
			}
			
			// This is a separate if rather than an else, so the same rules are applied to the
			// estrelas key.
			if((tipoMoeda == "CompraEstrelas") && (componente.estrelas > 0))
			{
				if(PlayerPrefs.GetInt("estrelas") >= componente.estrelas)
				{
					//Atualiza o din
					PlayerPrefs.SetInt("estrelas", (PlayerPrefs.GetInt("estrelas") - componente.estrelas));
					
					//Compra
					iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
					StartCoroutine(Comprou());
				}else{
					iTween.ScaleTo(GameObject.Find("CompraInstrumento"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.3f, "oncomplete", "SemDinheiro", "oncompletetarget", gameObject));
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
		
		//Testa compra anterior e apaga marcação
		if(PlayerPrefs.HasKey(qualLoja.ToLower() + "Comprado") && PlayerPrefs.GetString(qualLoja.ToLower() + "Tempo") != "0")
		{
			//Tira a marcação do instrumento comprado antes e volta o valor
			GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower() + "Comprado")).transform.FindChild("Marcado").GetComponent<UISprite>().color = new Color(1,1,1,0);
			// This restores the earlier purchase's Valor label the same way the shop builds it:
			// the price in white when preco is positive, otherwise the star count in gold.
			GameObject child = GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower() + "Comprado")).transform.FindChild("Valor").gameObject;
			// The parent is looked up again by name, so it resolves to the first scene object with
			// that name.
			GameObject pai = GameObject.Find(child.transform.parent.name);
			if(pai.GetComponent<variaveisInstrumentos>().preco > 0){
				child.GetComponent<UILabel>().text = pai.GetComponent<variaveisInstrumentos>().preco.ToString();
				child.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
			} else {
				child.GetComponent<UILabel>().text = pai.GetComponent<variaveisInstrumentos>().estrelas.ToString();
				child.GetComponent<UILabel>().color = new Color(1, 0.8f, 0, 1);
			}
		}
		
		//Notificação
		EtceteraAndroid.scheduleNotification(componente.tempo, "The instrument " + componente.nomeJogo + " has arrived!",
											 "Let's rock!",
											 "The instrument " + componente.nomeJogo + " has arrived!",
											 string.Empty);
		
		//Guarda que comprou instrumento
		PlayerPrefs.SetString(qualLoja.ToLower() + "Comprado", instrumento);
		// Every key is prefixed with the lowercased shop name. For shop "Pedais" they are
		// pedaisComprado, pedaisNomeComprado, pedaisPontosTemporario and pedaisTempo. Tempo holds
		// now plus componente.tempo seconds; for example, 3600 at 10:00:00 is stored as 11:00:00
		// of that day.
		PlayerPrefs.SetString(qualLoja.ToLower() + "NomeComprado", componente.nomeJogo);
		
		//Bota variável temporária
		PlayerPrefs.SetInt(qualLoja.ToLower() + "PontosTemporario", componente.pontos);
		
		//Guarda tempo de espera do instrumento
		PlayerPrefs.SetString(qualLoja.ToLower() + "Tempo", DateTime.Now.AddSeconds(componente.tempo).ToString("dd/MM/yyyy-HH:mm:ss"));
	}
	
	//Fecha prompt
	private void FechaPrompt()
	{
		//Tira prompt
		DestroyImmediate(GameObject.Find("PromptPadrao"));
		// This frees assets that are no longer referenced after the prompt is destroyed.
		Resources.UnloadUnusedAssets();
	}
	
	private void SemDinheiro()
	{
		// The dialog is parented to PromptBox at the local origin with unit scale and then grows
		// from zero.
		GameObject dlg = Instantiate(Resources.Load("UI/DinheiroInsuficiente")) as GameObject;
		dlg.name = "DinheiroInsuficiente";
		dlg.transform.parent = GameObject.Find("PromptBox").transform;
		dlg.transform.localPosition = new Vector3(0, 0, 0);
		dlg.transform.localScale = new Vector3(1, 1, 1);
		iTween.ScaleFrom(dlg, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.5f, "easetype", "easeOutBack"));
	}
}

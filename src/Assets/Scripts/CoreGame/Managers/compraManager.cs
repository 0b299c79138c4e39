/*
 * Handles the Yes/No buttons of the manager purchase prompt. On Yes it charges the selected
 * manager's money or star cost from PlayerPrefs and closes the prompt. After the close animation
 * it records the purchase with its delivery time. When the balance is short it shrinks the prompt
 * and shows a "not enough" popup; any other button just closes the prompt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class compraManager : MonoBehaviour {

	public carregaManagers objeto;
	string tipoMoeda;
	string qualLoja;
	string manager;
	variaveisManagers componente;
	
	void OnClick() {
		tipoMoeda = GameObject.Find("Main Camera").GetComponent<carregaManagers>().tipoMoeda;
		if(name == "Yes") {
			objeto = GameObject.Find("Main Camera").GetComponent<carregaManagers>();
			qualLoja = objeto.lojaAtual;
			manager = objeto.manager;
			componente = GameObject.Find(manager).GetComponent<variaveisManagers>();
					
			// The currency is set by mudaManager. If the chosen currency's cost is 0, neither
			// branch runs and the prompt stays open.
			if(tipoMoeda == "CompraDinheiro" && componente.preco > 0) {
				
				if(PlayerPrefs.GetInt("dinheiro") >= componente.preco) {
					PlayerPrefs.SetInt("dinheiro", PlayerPrefs.GetInt("dinheiro") - componente.preco);
					// FechaPrompt runs when the 0.5 s shrink ends, and Comprou waits the same 0.5
					// s.
					iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
					StartCoroutine(Comprou());
				} else {
					// On a short balance nothing is charged; SemDinheiro opens the popup once
					// CompraManager has shrunk.
					iTween.ScaleTo(GameObject.Find("CompraManager"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.3f, "oncomplete", "SemDinheiro", "oncompletetarget", gameObject));
				}
				
				
			}
		
			if(tipoMoeda == "CompraEstrelas" && componente.estrelas > 0) {
				
				if(PlayerPrefs.GetInt("estrelas") >= componente.estrelas) {
					PlayerPrefs.SetInt("estrelas", PlayerPrefs.GetInt("estrelas") - componente.estrelas);
					iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
					StartCoroutine(Comprou());
				} else {
					iTween.ScaleTo(GameObject.Find("CompraManager"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.3f, "oncomplete", "SemDinheiro", "oncompletetarget", gameObject));
				}
				
			}
			
		
		} else {
			iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
		}
	}
	
	IEnumerator Comprou() {
		
		
		
		yield return new WaitForSeconds(0.5f);
		
		// A new purchase replaces a pending one in the same shop, so the previous item's mark is
		// cleared and its price label restored.
		if(PlayerPrefs.HasKey(qualLoja.ToLower()+"Comprado") && PlayerPrefs.GetString(qualLoja.ToLower()+"Tempo") != "0") {
			GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower()+"Comprado")).transform.FindChild("Marcado").GetComponent<UISprite>().color = new Color(1,1,1,0);
			var child = GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower()+"Comprado")).transform.FindChild("Valor").gameObject;
			var pai = GameObject.Find(child.transform.parent.name);
			if(pai.GetComponent<variaveisManagers>().preco > 0) {
				child.GetComponent<UILabel>().text = pai.GetComponent<variaveisManagers>().preco.ToString();
				child.GetComponent<UILabel>().color = new Color(1,1,1,1);
			} else {
				child.GetComponent<UILabel>().text = pai.GetComponent<variaveisManagers>().estrelas.ToString();
				child.GetComponent<UILabel>().color = new Color(1,0.8f,0,1);
			}
			
		
		}
		
		// notificacao dizendo que chegou
		EtceteraAndroid.scheduleNotification( componente.tempo, componente.nomeJogo + " has arrived!", "Let's rock!", componente.nomeJogo + " has arrived!", string.Empty );
		
		// Keys use the lower-cased shop name, so the "Roadies" shop writes "roadiesComprado",
		// "roadiesTempo" and so on.
		PlayerPrefs.SetString(qualLoja.ToLower()+"Comprado", manager);
		PlayerPrefs.SetString(qualLoja.ToLower()+"NomeComprado", componente.nomeJogo);
		PlayerPrefs.SetInt(qualLoja.ToLower()+"PontosTemporario", componente.pontos);
		// The delivery time is now plus tempo seconds. For example, tempo 600 at 14:00:00 gives
		// 14:10:00 the same day, written as dd/MM/yyyy-HH:mm:ss.
		PlayerPrefs.SetString(qualLoja.ToLower()+"Tempo", System.DateTime.Now.AddSeconds(componente.tempo).ToString("dd/MM/yyyy-HH:mm:ss"));
		
		
		
	}
	
	void FechaPrompt() {
		DestroyImmediate(GameObject.Find("PromptPadrao"));
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// The popup is parented to PromptBox at its centre and grows from zero scale.
	/// </summary>
	void SemDinheiro() {
		var popup = Instantiate(Resources.Load("UI/DinheiroInsuficiente")) as GameObject;
		popup.name = "DinheiroInsuficiente";
		popup.transform.parent = GameObject.Find("PromptBox").transform;
		popup.transform.localPosition = new Vector3(0,0,0);
		popup.transform.localScale = new Vector3(1,1,1);
		iTween.ScaleFrom(popup, iTween.Hash("scale", new Vector3(0,0,0), "time", 0.5f,  "easetype", "easeOutBack"));
	}
}

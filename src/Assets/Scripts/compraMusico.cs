/*
 * Handles the Yes and No buttons of a musician purchase prompt. A Yes click reads the shop, the
 * chosen musician and the currency from the carregaMusicos on "Main Camera". If the player has
 * enough of that currency, it deducts the price, shrinks the prompt closed and, once that
 * animation ends, records the purchase in PlayerPrefs. If the player does not have enough, it
 * shrinks the buy panel and then shows an insufficient-funds popup. iTween calls FechaPrompt and
 * SemDinheiro by name on this gameObject when each animation completes.
 */
using UnityEngine;
using System.Collections;
using System;

public class compraMusico : MonoBehaviour {
	public carregaMusicos objeto;
	private string tipoMoeda;
	private string qualLoja;
	private string musico;
	private variaveisMusicos componente;

	void OnClick () {
		// Read before the button check, so it runs on every click, including No.
		tipoMoeda = GameObject.Find("Main Camera").GetComponent<carregaMusicos>().tipoMoeda;
		// The button is identified by its GameObject name; any name other than "Yes" takes the
		// close-only path.
		if(name == "Yes"){
			objeto = GameObject.Find("Main Camera").GetComponent<carregaMusicos>();
			qualLoja = objeto.lojaAtual;
			musico = objeto.musico;
			componente = GameObject.Find(musico).GetComponent<variaveisMusicos>();

			// mudaMusico sets "CompraDinheiro" when preco > 0 and "CompraEstrelas" otherwise. A
			// price of zero in the chosen currency does nothing and leaves the prompt open.
			if(tipoMoeda == "CompraDinheiro"){
				if(componente.preco > 0){
					// Example: with 500 saved and a preco of 300, the player is left with 200;
					// with 200 saved, the else branch runs.
					if(PlayerPrefs.GetInt("dinheiro") >= componente.preco){ 
						PlayerPrefs.SetInt("dinheiro", PlayerPrefs.GetInt("dinheiro") - componente.preco);
						iTween.ScaleTo (GameObject.Find("PromptBox"),iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype","easeInBack","oncomplete","FechaPrompt","oncompletetarget", this.gameObject));
						// Comprou waits the same 0.5 s as this close animation before it writes
						// the purchase.
						StartCoroutine(Comprou());
					} else {
						// Only CompraMusico is shrunk, so PromptBox is still there to parent the
						// popup that SemDinheiro creates.
						iTween.ScaleTo(GameObject.Find("CompraMusico"), iTween.Hash("scale", new Vector3(0f,0f,0f),"time",0.3f, "oncomplete", "SemDinheiro","oncompletetarget",this.gameObject));
					}
				}
			}

			if(tipoMoeda == "CompraEstrelas"){
				if(componente.estrelas > 0){
					if(PlayerPrefs.GetInt("estrelas") >= componente.estrelas){ 
						PlayerPrefs.SetInt("estrelas", PlayerPrefs.GetInt("estrelas") - componente.estrelas);
						iTween.ScaleTo (GameObject.Find("PromptBox"),iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype","easeInBack","oncomplete","FechaPrompt","oncompletetarget", this.gameObject));
						StartCoroutine(Comprou());
					} else {
						iTween.ScaleTo(GameObject.Find("CompraMusico"), iTween.Hash("scale", new Vector3(0f,0f,0f),"time",0.3f, "oncomplete", "SemDinheiro","oncompletetarget",this.gameObject));
					}
				}
			}
		} else {
			iTween.ScaleTo (GameObject.Find("PromptBox"),iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype","easeInBack","oncomplete","FechaPrompt","oncompletetarget", this.gameObject));
		}
	}
	
	/// <summary>
	/// Runs the old purchase reset, the notification and the new purchase record, using the
	/// qualLoja, musico and componente captured in OnClick.
	/// </summary>
	IEnumerator Comprou(){
		yield return new WaitForSeconds(0.5f);

		// Keys are built from the lowercased shop name. For example, a shop named Vocais uses
		// vocaisComprado and vocaisTempo. A musician still pending in this shop gets its card
		// reset before it is replaced.
		if(PlayerPrefs.HasKey(qualLoja.ToLower() + "Comprado") && PlayerPrefs.GetString(qualLoja.ToLower() + "Tempo") != "0"){
			GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower() + "Comprado")).transform.FindChild("Marcado").GetComponent<UISprite>().color = new Color(1f,1f,1f,0f);
			GameObject child = GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower() + "Comprado")).transform.FindChild("Valor").gameObject;
			// The parent is looked up again by name, so GameObject.Find returns the first active
			// object with that name.
			GameObject pai = GameObject.Find(child.transform.parent.name);
			// A positive preco means a money card, shown with a white label; otherwise the stars
			// price is shown in gold.
			if(pai.GetComponent<variaveisMusicos>().preco > 0){
				child.GetComponent<UILabel>().text = pai.GetComponent<variaveisMusicos>().preco.ToString();
				child.GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
			} else {
				child.GetComponent<UILabel>().text = pai.GetComponent<variaveisMusicos>().estrelas.ToString();
				child.GetComponent<UILabel>().color = new Color(1f,0.8f,0f,1f);
			}
		}

		// Notificacoes
		EtceteraAndroid.scheduleNotification(componente.tempo, componente.nomeJogo + " has arrived!", "Let's rock!", componente.nomeJogo + " has arrived!", string.Empty);
		// The arrival time is stored as text in dd/MM/yyyy-HH:mm:ss, the same format tempoMusicos
		// parses. For example, a tempo of 3600 bought at 10:00:00 gives 11:00:00.
		PlayerPrefs.SetString(qualLoja.ToLower() + "Comprado", musico);
		PlayerPrefs.SetString(qualLoja.ToLower() + "NomeComprado", componente.nomeJogo);
		PlayerPrefs.SetInt(qualLoja.ToLower() + "PontosTemporario", componente.pontos);
		PlayerPrefs.SetString(qualLoja.ToLower() + "Tempo", DateTime.Now.AddSeconds(componente.tempo).ToString("dd/MM/yyyy-HH:mm:ss"));
	}

	private void FechaPrompt(){
		// Destroys the whole prompt root at once instead of at the end of the frame, then frees
		// the assets no longer referenced.
		DestroyImmediate(GameObject.Find("PromptPadrao"));
		Resources.UnloadUnusedAssets();
	}

	private void SemDinheiro(){
		// Loads the popup prefab and nests it under PromptBox. Position and scale are set after
		// parenting because reparenting keeps the world transform. It then pops in from zero
		// scale.
		GameObject instance = Instantiate(Resources.Load("UI/DinheiroInsuficiente")) as GameObject;
		instance.name = "DinheiroInsuficiente";
		instance.transform.parent = GameObject.Find("PromptBox").transform;
		instance.transform.localPosition = new Vector3(0f,0f,0f);
		instance.transform.localScale = new Vector3(1f,1f,1f);
		iTween.ScaleFrom(instance,iTween.Hash("scale",new Vector3(0f,0f,0f),"time",0.5f,"easetype","easeOutBack"));
	}
}

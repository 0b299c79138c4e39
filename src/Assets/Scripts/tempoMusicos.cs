/*
 * Runs every frame on the object that holds carregaMusicos and shows the countdown of the current
 * shop's pending musician. While a purchase is recorded and its Tempo is not "0", it greys out the
 * shop's Facebook slot. While the arrival time is still ahead, it writes the remaining time into
 * the bought card and points that card's PromptPadrao at an "AcelerarCompra" prompt with the
 * seconds left. AtualizaCompras resets every card and marks the in-use musician. It also locks the
 * lower ids and restores the Facebook slot to its default look.
 */
using UnityEngine;
using System;
using Prime31;

public class tempoMusicos : MonoBehaviour {
	private DateTime horaRecebimento;
	public carregaMusicos objeto;
	private string tipoMusico;
	private string tempoFinal;
	public somaPontos objPontos;
	// Use this for initialization
	void Awake () {
		// carregaMusicos must sit on this same object, and an "ObjPontos" object with somaPontos
		// must exist when this wakes.
		objeto = GetComponent<carregaMusicos>();
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
	}
	
	// Update is called once per frame
	void Update () {
		// Here tipoMusico holds the shop name, refreshed every frame. AtualizaCompras reuses
		// whatever value the last Update left.
		tipoMusico = objeto.lojaAtual;

		if(PlayerPrefs.HasKey(tipoMusico.ToLower() + "Comprado") && PlayerPrefs.GetString(tipoMusico.ToLower() + "Tempo") != "0"){
			if(GameObject.Find(tipoMusico.ToLower() + "MusicoFace")){
				GameObject.Find(tipoMusico.ToLower() + "MusicoFace").collider.enabled = false;
				GameObject.Find(tipoMusico.ToLower() + "Face").GetComponent<UITexture>().color = new Color(0.6f,0.6f,0.6f,1f);
				GameObject.Find(tipoMusico.ToLower() + "MascaraFoto").GetComponent<UITexture>().color = new Color(0.6f,0.6f,0.6f,1f);
				GameObject.Find(tipoMusico.ToLower() + "Convidar").GetComponent<UILabel>().text = string.Empty;
			}

			// Uses the same format compraMusico writes. A null format provider means the current
			// culture, and text that does not match makes ParseExact throw.
			horaRecebimento = DateTime.ParseExact(PlayerPrefs.GetString(tipoMusico.ToLower() + "Tempo") ,"dd/MM/yyyy-HH:mm:ss" ,null);
			// Once the arrival time has passed, this block stops running and the label keeps its
			// last value.
			if(GameObject.Find(PlayerPrefs.GetString(tipoMusico.ToLower() + "Comprado")) && horaRecebimento > DateTime.Now){
				foreach(Transform child in GameObject.Find(PlayerPrefs.GetString(tipoMusico.ToLower() + "Comprado")).transform){
					if(child.name == "Valor"){
						TimeSpan duracao = horaRecebimento.Subtract(DateTime.Now);

						GameObject.Find(PlayerPrefs.GetString(tipoMusico.ToLower() + "Comprado")).GetComponent<PromptPadrao>().qualPrompt = "AcelerarCompra";
						GameObject.Find(PlayerPrefs.GetString(tipoMusico.ToLower() + "Comprado")).GetComponent<PromptPadrao>().nomeProduto = PlayerPrefs.GetString(tipoMusico.ToLower() + "Comprado");
						GameObject.Find(PlayerPrefs.GetString(tipoMusico.ToLower() + "Comprado")).GetComponent<PromptPadrao>().tipoProduto = tipoMusico.ToLower();
						// The remaining time goes to the prompt as total seconds in text,
						// including any fraction.
						GameObject.Find(PlayerPrefs.GetString(tipoMusico.ToLower() + "Comprado")).GetComponent<PromptPadrao>().tempoProduto = duracao.TotalSeconds.ToString(); 

						tempoFinal = string.Empty;
						// Hours appear only when nonzero and use TotalHours, so they can exceed
						// 23. For example, 1h05m07s gives "1:05:07", 4m09s gives "04:09", and 26h
						// gives "26:00:00".
						if(((int)duracao.TotalHours).ToString() != "0"){
						tempoFinal = tempoFinal + ((int)duracao.TotalHours).ToString() + ":";
						}
						
						if(duracao.Minutes < 10){
							tempoFinal = tempoFinal + "0" + duracao.Minutes.ToString() + ":";
						} else {
							tempoFinal = tempoFinal + duracao.Minutes.ToString() + ":";
						}
						
						if(duracao.Seconds < 10){
							tempoFinal = tempoFinal + "0"+ duracao.Seconds.ToString();
						} else {
							tempoFinal = tempoFinal + duracao.Seconds.ToString();
						}

						child.GetComponent<UILabel>().text = tempoFinal;
					}
					// The same "Valor" child is also turned cyan to mark it as a countdown.
					if(child.name == "Valor"){
						child.GetComponent<UILabel>().color = new Color(0f,1f,1f,1f);
					}
					if(child.name == "Moeda"){
						child.GetComponent<UISprite>().color = new Color(1f,1f,1f,0f);
					}
					// The pointer sprite and its ponteiro animation are switched on, together with
					// the clock icon.
					if(child.name == "Ponteiro"){
						child.GetComponent<UISprite>().enabled = true;
						child.GetComponent<ponteiro>().enabled = true;
					}
					if(child.name == "Relogio"){
						child.GetComponent<UISprite>().enabled = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Depends on tipoMusico having been set by at least one Update; it does nothing when the shop
	/// has no "EmUso" entry.
	/// </summary>
	public void AtualizaCompras(){
		if(PlayerPrefs.HasKey(tipoMusico.ToLower() + "EmUso" )){
			// Clears every check mark before the in-use item is marked again below.
			foreach(GameObject objMarcado in GameObject.FindGameObjectsWithTag("Marcas")){
				if(objMarcado.name == "Marcado"){
					objMarcado.GetComponent<UISprite>().color = new Color(1f,1f,1f,0f);
				}
			}
			// Re-enables each card's collider and restores its price, color and currency icon,
			// reusing the money-versus-stars rule based on preco.
			foreach(GameObject obj in GameObject.FindGameObjectsWithTag("Valor")){
				if(obj.name == "Valor"){
					obj.GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
					GameObject pai = GameObject.Find(obj.transform.parent.name);
					pai.collider.enabled = true;
					if(pai.GetComponent<variaveisMusicos>().preco > 0){
						obj.GetComponent<UILabel>().text = pai.GetComponent<variaveisMusicos>().preco.ToString();
						obj.GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
					} else {
						obj.GetComponent<UILabel>().text = pai.GetComponent<variaveisMusicos>().estrelas.ToString();
						obj.GetComponent<UILabel>().color = new Color(1f,0.8f,0f,1f);
					}
					foreach(Transform child in pai.transform){
						if(child.name == "Moeda"){
							child.GetComponent<UISprite>().color = new Color(1f,1f,1f,1f);
						}
					}
				}
				if(obj.name == "Moeda"){
					obj.GetComponent<UISprite>().color = new Color(1f,1f,1f,1f);
				}
			}

			if(GameObject.Find(PlayerPrefs.GetString(tipoMusico.ToLower() + "EmUso"))){
				GameObject.Find(PlayerPrefs.GetString(tipoMusico.ToLower() + "EmUso")).collider.enabled = false;
				foreach(Transform child in GameObject.Find(PlayerPrefs.GetString(tipoMusico.ToLower() + "EmUso")).transform){
					if(child.name == "Valor"){
						child.GetComponent<UILabel>().color = new Color(0f,1f,1f,1f);
						// Adds carregaTexto only when it is missing, so repeated calls keep a
						// single instance.
						if(!child.GetComponent<carregaTexto>())
							child.gameObject.AddComponent("carregaTexto");
						child.GetComponent<carregaTexto>().TextoDinamico("musicos4");
					}
					if(child.name == "Marcado"){
						child.GetComponent<UISprite>().color = new Color(1f,1f,1f,1f);
					}
					if(child.name == "Moeda"){
						child.GetComponent<UISprite>().color = new Color(1f,1f,1f,0f);
					}
					// The in-use card drops its countdown visuals: pointer, ponteiro animation and
					// clock.
					if(child.name == "Ponteiro"){
						child.GetComponent<UISprite>().enabled = false;
						child.GetComponent<ponteiro>().enabled = false;
					}
					if(child.name == "Relogio"){
						child.GetComponent<UISprite>().enabled = false;
					}
				}

				// The prefix here is objeto.tipoMusico, the musician type set by mudaMusico, not
				// this class's shop name. Ids from 1 up to, but not including, the in-use id are
				// locked.
				int numItens = GameObject.Find(PlayerPrefs.GetString(tipoMusico.ToLower() + "EmUso")).GetComponent<variaveisMusicos>().id; 
				for(int i = 1;i < numItens; i++){
					GameObject.Find(objeto.tipoMusico + i).collider.enabled = false;
					foreach(Transform child in GameObject.Find(objeto.tipoMusico + i).transform){
						if(child.name == "Background"){
							child.GetComponent<UISprite>().color = new Color(0.6f,0.6f,0.6f,1f);
						}
						if(child.name == "Moeda"){
							child.GetComponent<UISprite>().color = new Color(1f,1f,1f,0f);
						}
						if(child.name == "Valor"){
							child.GetComponent<UILabel>().text = string.Empty;
						}
					}
				}

				// Clears the stored Facebook id and puts the slot back to a clickable silhouette
				// with the default invite text.
				if(GameObject.Find(tipoMusico.ToLower() + "MusicoFace")){
					PlayerPrefs.SetString(tipoMusico.ToLower() + "Facebook", string.Empty);
					GameObject.Find(tipoMusico.ToLower() + "MusicoFace").collider.enabled = true;
					GameObject.Find(tipoMusico.ToLower() + "Face").GetComponent<UITexture>().color = new Color(1f,1f,1f,1f);
					GameObject.Find(tipoMusico.ToLower() + "Face").GetComponent<UITexture>().mainTexture = Resources.Load("Personagens/SILHUETAFACE") as Texture;
					GameObject.Find(tipoMusico.ToLower() + "MascaraFoto").GetComponent<UITexture>().color = new Color(1f,1f,1f,1f);
					GameObject.Find(tipoMusico.ToLower() + "Convidar").GetComponent<carregaTexto>().TextoDinamico("facebook3");
					GameObject.Find(tipoMusico.ToLower() + "NomeFace").GetComponent<UILabel>().text = "Facebook";
				}
			}
		}
	}
}

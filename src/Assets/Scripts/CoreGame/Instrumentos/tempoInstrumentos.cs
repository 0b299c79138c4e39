/*
 * Drives the delivery countdown and the "in use" marks in the instrument shop. Each frame, Update
 * reads the current shop from carregaInstrumentos. While a bought instrument's stored delivery
 * time is still ahead, it writes the remaining time on that item and sets its PromptPadrao to
 * offer "AcelerarCompra". AtualizaCompras redraws every priced item, marks the one saved as in
 * use, and greys out those with a lower id. Both read PlayerPrefs keys made of the lower-cased
 * shop name plus "Comprado", "Tempo" or "EmUso".
 */
using UnityEngine;
using System;

public class tempoInstrumentos : MonoBehaviour {
	
	DateTime horaRecebimento;
	public carregaInstrumentos objeto;
	string tipoInstrumento;
	string tempoFinal;
	public somaPontos objPontos;
	int controle;
	// Use this for initialization
	void Awake () {
		objeto = GetComponent<carregaInstrumentos>();
		objPontos = GameObject.Find ("ObjPontos").GetComponent<somaPontos> ();
	}
	
	// Update is called once per frame
	void Update () {
		tipoInstrumento = objeto.lojaAtual;
		
		// A stored time of "0" means no delivery is pending, so nothing is drawn.
		if(PlayerPrefs.HasKey(tipoInstrumento.ToLower()+"Comprado") && PlayerPrefs.GetString(tipoInstrumento.ToLower()+"Tempo") != "0") {
			
			// The string must match this exact pattern, the same one compraManager uses when
			// saving a delivery time; any other text makes ParseExact throw.
			horaRecebimento = DateTime.ParseExact(PlayerPrefs.GetString(tipoInstrumento.ToLower()+"Tempo"),"dd/MM/yyyy-HH:mm:ss",null);
			
			// The countdown is drawn only while the bought item exists in the scene and its time
			// has not passed; after that Update stops touching its visuals.
			if(GameObject.Find(PlayerPrefs.GetString(tipoInstrumento.ToLower()+"Comprado")) && horaRecebimento > System.DateTime.Now) {
				
				
				
				foreach (Transform filho in GameObject.Find(PlayerPrefs.GetString(tipoInstrumento.ToLower()+"Comprado")).transform) {
					if(filho.name == "Valor") {
						TimeSpan difference = horaRecebimento.Subtract(DateTime.Now);
						GameObject.Find(PlayerPrefs.GetString(tipoInstrumento.ToLower()+"Comprado")).GetComponent<PromptPadrao>().qualPrompt = "AcelerarCompra";
						GameObject.Find(PlayerPrefs.GetString(tipoInstrumento.ToLower()+"Comprado")).GetComponent<PromptPadrao>().nomeProduto = PlayerPrefs.GetString(tipoInstrumento.ToLower()+"Comprado");
						GameObject.Find(PlayerPrefs.GetString(tipoInstrumento.ToLower()+"Comprado")).GetComponent<PromptPadrao>().tipoProduto = tipoInstrumento.ToLower();
						GameObject.Find(PlayerPrefs.GetString(tipoInstrumento.ToLower()+"Comprado")).GetComponent<PromptPadrao>().tempoProduto = difference.TotalSeconds.ToString();
						
						tempoFinal = string.Empty;
						
						// Hours appear only when at least one whole hour remains, and minutes and
						// seconds are padded to two digits. For example, 1 h 5 min 7 s gives
						// "1:05:07" and 4 min 30 s gives "04:30". TotalHours is not capped at 24,
						// so 26 hours gives "26:00:00".
						if(((int)difference.TotalHours).ToString() != "0") {
							
							tempoFinal = tempoFinal + ((int)difference.TotalHours).ToString() + ":";
						} 
						if(difference.Minutes < 10) {
							tempoFinal = tempoFinal + "0" + difference.Minutes.ToString() + ":";
						} else {
							tempoFinal = tempoFinal + difference.Minutes.ToString() + ":";
						}
						
						if(difference.Seconds < 10) {
							tempoFinal = tempoFinal + "0" + difference.Seconds.ToString();
						} else {
							tempoFinal = tempoFinal + difference.Seconds.ToString();
						}
						
						filho.GetComponent<UILabel>().text = tempoFinal;
					}
					
					if(filho.name == "Valor") {
						filho.GetComponent<UILabel>().color = new Color (0,1,1,1);
					}
					
					// While the item is waiting, the coin icon is made transparent and the pointer
					// and clock are shown in its place.
					if(filho.name == "Moeda") {
						filho.GetComponent<UISprite>().color = new Color(1,1,1,0);
					}
					
					if(filho.name == "Ponteiro") {
						filho.GetComponent<UISprite>().enabled = true;
						filho.GetComponent<ponteiro>().enabled = true;
					}
					
					if(filho.name == "Relogio") {
						filho.GetComponent<UISprite>().enabled = true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// tipoInstrumento is assigned only in Update, so this expects Update to have run at least
	/// once. Nothing happens unless an item of the current shop is saved as in use.
	/// </summary>
	public void AtualizaCompras() {
		if(PlayerPrefs.HasKey(tipoInstrumento.ToLower()+"EmUso")) {
			foreach(GameObject marcado in GameObject.FindGameObjectsWithTag("Marcas")) {
				if(marcado.name == "Marcado") {
					marcado.GetComponent<UISprite>().color = new Color(1,1,1,0);
				}
			}
			// Every "Valor"-tagged label is reset first. Its parent becomes clickable again and
			// shows its price in white, or its star cost in gold when preco is 0 or less.
			foreach(GameObject valor in GameObject.FindGameObjectsWithTag("Valor")) {
				if(valor.name == "Valor") {
					valor.GetComponent<UILabel>().color = new Color(1,1,1,1);
					GameObject pai = GameObject.Find(valor.transform.parent.name);
					pai.collider.enabled = true;
					if(pai.GetComponent<variaveisInstrumentos>().preco > 0) {
						valor.GetComponent<UILabel>().text = pai.GetComponent<variaveisInstrumentos>().preco.ToString();
						valor.GetComponent<UILabel>().color = new Color(1,1,1,1);
					} else {
						valor.GetComponent<UILabel>().text = pai.GetComponent<variaveisInstrumentos>().estrelas.ToString();
						valor.GetComponent<UILabel>().color = new Color(1,0.8f,0,1);
					}
					foreach (Transform filho in pai.transform) {
						if(filho.name == "Moeda") { //mudar de cor a moeda para branco
							filho.GetComponent<UISprite>().color = new Color(1,1,1,1);
						}
					}
				}
			}
			// The in-use item is restyled only when an object with the saved name is found.
			if(GameObject.Find(PlayerPrefs.GetString(tipoInstrumento.ToLower()+"EmUso"))) {
				GameObject.Find(PlayerPrefs.GetString(tipoInstrumento.ToLower()+"EmUso")).collider.enabled = false;
				foreach (Transform filho in GameObject.Find(PlayerPrefs.GetString(tipoInstrumento.ToLower()+"EmUso")).transform) { // mudar cosias para estar em uso
					if(filho.name == "Valor") {
						filho.GetComponent<UILabel>().color = new Color (0,1,1,1);
						// The text component is added once and reused on later calls.
						if(!filho.GetComponent<carregaTexto>())
							filho.gameObject.AddComponent("carregaTexto");
						filho.GetComponent<carregaTexto>().TextoDinamico("instrumentos5");
					}
					
					if(filho.name == "Marcado") {
						filho.GetComponent<UISprite>().color = new Color(1,1,1,1);
					}
					
					if(filho.name == "Moeda") {
						filho.GetComponent<UISprite>().color = new Color(1,1,1,0);
					}
					
					if(filho.name == "Ponteiro") {
						filho.GetComponent<UISprite>().enabled = false;
						filho.GetComponent<ponteiro>().enabled = false;
					}
					if(filho.name == "Relogio") {
						filho.GetComponent<UISprite>().enabled = false;
					}
					
				}
				// desabilitar os que nao foram comprados ainda
				var id = GameObject.Find(PlayerPrefs.GetString(tipoInstrumento.ToLower()+"EmUso")).GetComponent<variaveisInstrumentos>().id;
				
				// Items with an id lower than the one in use are disabled and greyed. With id 3,
				// the objects named tipoInstrumento plus "1" and "2" are affected.
				for(var i = 1; i < id; i++) {
					GameObject.Find(objeto.tipoInstrumento + i).collider.enabled = false;
					foreach (Transform filho in GameObject.Find(objeto.tipoInstrumento + i).transform) {
						if(filho.name == "Background") {
							filho.GetComponent<UISprite>().color = new Color(0.6f,0.6f,0.6f,1);
						}
						if(filho.name == "Moeda") { // sumir com a moeda
							filho.GetComponent<UISprite>().color = new Color(1,1,1,0);
						}
						
						if(filho.name == "Valor") { // sumir com o preco
							filho.GetComponent<UILabel>().text = string.Empty;
						}
					}
				}
			}
		}
	}
}

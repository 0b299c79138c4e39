/*
 * Each frame, shows a countdown on the item whose timed purchase is stored for the panel named by
 * carregaManagers.lojaAtual. The finish time is read from PlayerPrefs under the lowercased panel
 * name plus "Tempo", in dd/MM/yyyy-HH:mm:ss, and the item name under the same prefix plus
 * "Comprado". While that time lies ahead, the item's PromptPadrao gets "AcelerarCompra" and the
 * seconds left, and its Valor label, Ponteiro and Relogio show the timer. AtualizaCompras restores
 * the price display of every Valor-tagged item, then marks the "EmUso" item and greys the items
 * before it.
 */
using UnityEngine;
using System;

public class tempoManagers : MonoBehaviour {
	
	//Dados para recuperar Tempo de Timezone
	private DateTime horaRecebimento;
	public carregaManagers objeto;
	private string tipoManager;
	private string tempoFinal;
	public somaPontos objPontos;
		
	void Awake(){
		
		// carregaManagers is expected on this same GameObject.
		objeto = GetComponent<carregaManagers>();
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		
	}

	//Método para atualização do tempo
	void Update(){
		// Read again every frame, so the countdown follows whichever panel is current after a
		// switch.
		tipoManager = objeto.lojaAtual;
		
		if(PlayerPrefs.HasKey(tipoManager.ToLower()+"Comprado")){
			// A stored "0" means no timer. Any other value must match the format, or ParseExact
			// throws.
			if(PlayerPrefs.GetString(tipoManager.ToLower()+"Tempo") != "0" ){ 
			
				horaRecebimento = DateTime.ParseExact(PlayerPrefs.GetString(tipoManager.ToLower()+"Tempo"), "dd/MM/yyyy-HH:mm:ss",null);
				// A Unity object converts to bool, so this skips the work while the purchased item
				// is not in the loaded panel, such as when another panel is showing.
				if(GameObject.Find(PlayerPrefs.GetString(tipoManager.ToLower()+"Comprado"))){
					// Compared against local DateTime.Now. Once the finish time has passed, this
					// block does nothing.
					if(horaRecebimento > DateTime.Now){
						foreach(Transform filho in GameObject.Find(PlayerPrefs.GetString(tipoManager.ToLower()+"Comprado")).transform){
							if(filho.name == "Valor"){
								//atualiza 
								TimeSpan calculoTimezone = horaRecebimento.Subtract(DateTime.Now);
								GameObject.Find(PlayerPrefs.GetString(tipoManager.ToLower()+"Comprado")).GetComponent<PromptPadrao>().qualPrompt = "AcelerarCompra";
								GameObject.Find(PlayerPrefs.GetString(tipoManager.ToLower()+"Comprado")).GetComponent<PromptPadrao>().nomeProduto = PlayerPrefs.GetString(tipoManager.ToLower()+"Comprado");
								GameObject.Find(PlayerPrefs.GetString(tipoManager.ToLower()+"Comprado")).GetComponent<PromptPadrao>().tipoProduto = tipoManager.ToLower();
								GameObject.Find(PlayerPrefs.GetString(tipoManager.ToLower()+"Comprado")).GetComponent<PromptPadrao>().tempoProduto = calculoTimezone.TotalSeconds.ToString();
								tempoFinal = string.Empty;
								// Hours appear only when the whole hours are non-zero, and minutes
								// and seconds are zero-padded. 1 h 5 min 7 s gives "1:05:07", 9
								// min 30 s gives "09:30", and because TotalHours keeps counts past
								// a day, 26 h gives "26:00:00".
								if(((int)calculoTimezone.TotalHours).ToString() != "0"){
									tempoFinal = tempoFinal + ((int)calculoTimezone.TotalHours).ToString()+":";
								}
								if(calculoTimezone.Minutes < 10){
									tempoFinal = tempoFinal + "0"+calculoTimezone.Minutes.ToString()+":";
								}else{
									tempoFinal = tempoFinal + calculoTimezone.Minutes.ToString()+":";
								}
							
								if(calculoTimezone.Seconds < 10){
									tempoFinal = tempoFinal + "0"+calculoTimezone.Seconds.ToString();
								}else{
									tempoFinal = tempoFinal + calculoTimezone.Seconds.ToString();
								}
								
								filho.GetComponent<UILabel>().text = tempoFinal;
							}
							// Tints the label (0, 1, 1) like the in-use label, hides Moeda with
							// alpha 0, and switches on the Ponteiro and Relogio sprites and the
							// ponteiro component.
							if(filho.name == "Valor"){
								filho.GetComponent<UILabel>().color = new Color(0,1,1,1f);
							}
							if(filho.name == "Moeda"){
								filho.GetComponent<UISprite>().color = new Color(1, 1, 1, 0f);
							}
							if(filho.name == "Ponteiro"){
								filho.GetComponent<UISprite>().enabled = true;
								filho.GetComponent<ponteiro>().enabled = true;
							}
							if(filho.name == "Relogio"){
								filho.GetComponent<UISprite>().enabled = true;
							}
							
						}
					}
				}
			}
		}
	}
	
	public void AtualizaCompras(){
	
		// Uses the tipoManager field set in Update, so Update must have run at least once; before
		// that the field is null and ToLower throws.
		if(PlayerPrefs.HasKey(tipoManager.ToLower()+"EmUso") ){ 
				
				// First clears every "Marcado" mark tagged "Marcas". It then restores prices,
				// colliders and Moeda on every Valor-tagged item, so only the item handled below
				// ends up marked as in use.
				foreach (GameObject achaMarca in GameObject.FindGameObjectsWithTag("Marcas")){
					if(achaMarca.name == "Marcado"){
							achaMarca.GetComponent<UISprite>().color = new Color(1, 1, 1, 0f);
						}
				}

				foreach(GameObject child in GameObject.FindGameObjectsWithTag("Valor")){
					if(child.name == "Valor"){
						child.GetComponent<UILabel>().color = new Color(1,1,1,1);
						GameObject pai = GameObject.Find(child.transform.parent.name);
						pai.collider.enabled = true;
						if(pai.GetComponent<variaveisManagers>().preco > 0){ 
							child.GetComponent<UILabel>().text = pai.GetComponent<variaveisManagers>().preco.ToString();
							child.GetComponent<UILabel>().color = new Color(1,1,1,1);
						}else{
							child.GetComponent<UILabel>().text = pai.GetComponent<variaveisManagers>().estrelas.ToString();
							child.GetComponent<UILabel>().color = new Color(1,0.8f,0,1);
						}
						foreach (Transform moeda in pai.transform){
							if(moeda.name == "Moeda"){
								moeda.GetComponent<UISprite>().color = new Color(1, 1, 1, 1f);
							}
						}
				 	}
				}
	
				// Skipped when the stored in-use item is not in the loaded panel.
				if(GameObject.Find(PlayerPrefs.GetString(tipoManager.ToLower()+"EmUso"))){
					GameObject.Find(PlayerPrefs.GetString(tipoManager.ToLower()+"EmUso")).collider.enabled = false;
						foreach(Transform filho in GameObject.Find(PlayerPrefs.GetString(tipoManager.ToLower()+"EmUso")).transform){
							if(filho.name == "Valor"){
								filho.GetComponent<UILabel>().color = new Color(0,1,1,1f);
								if(!filho.GetComponent<carregaTexto>())
									filho.gameObject.AddComponent<carregaTexto>();
								filho.GetComponent<carregaTexto>().TextoDinamico("musicos4");
							}
							if(filho.name == "Marcado"){
									filho.GetComponent<UISprite>().color = new Color(1, 1, 1, 1f);
								}
							if(filho.name == "Moeda"){
									filho.GetComponent<UISprite>().color = new Color(1, 1, 1, 0);
								}
							if(filho.name == "Ponteiro"){
								// Unlike Update, this turns the Ponteiro and Relogio indicators
								// off for the item in use.
								filho.GetComponent<UISprite>().enabled = false;
								filho.GetComponent<ponteiro>().enabled = false;
							}
							if(filho.name == "Relogio"){
								filho.GetComponent<UISprite>().enabled = false;
							}
						}
						int id = GameObject.Find(PlayerPrefs.GetString(tipoManager.ToLower()+"EmUso")).GetComponent<variaveisManagers>().id;
						// Builds names from objeto.tipoManager, the carregaManagers prefix, and
						// locks and greys items 1 to id - 1 the same way mudaTipoManager.MudaLoja
						// does.
						for(int i = 1; i < id; i ++){
								GameObject.Find(objeto.tipoManager+i).collider.enabled = false;
								foreach(Transform filho in GameObject.Find(objeto.tipoManager+i).transform){
									if(filho.name == "Background"){
										filho.GetComponent<UISprite>().color = new Color(0.6f, 0.6f, 0.6f, 1f);
									}
									if(filho.name == "Moeda"){
										filho.GetComponent<UISprite>().color = new Color(1, 1, 1, 0f);
									}
									if(filho.name == "Valor"){
										filho.GetComponent<UILabel>().text = string.Empty;
									}
								}
						}
				}
		}
	}

}

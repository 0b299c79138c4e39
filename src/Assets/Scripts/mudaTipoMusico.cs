/*
 * Switches the musician shop tab. A click or slide on a tab other than the current shop locks
 * input through controle, recenters the tab grid, and slides the current "Loja" panel out.
 * MudaLoja then loads the new shop panel, slides it in, refreshes every price label and currency
 * icon, and greys out items according to the shop's "EmUso" record. Destrava, called when the
 * slide-in finishes, clears the lock on all three tabs.
 */
using UnityEngine;

public class mudaTipoMusico : MonoBehaviour {
	public string qualLoja;
	public string tipoMusico;
	public carregaMusicos objeto;
	private string qualAtual;
	private GameObject loja;
	/// <summary>
	/// 0 means idle and 1 means a switch is in progress; only Destrava sets it back to 0.
	/// </summary>
	private int controle;
	// Use this for initialization
	void Start () {
		objeto = GameObject.Find("Main Camera").GetComponent<carregaMusicos>();
		qualAtual = objeto.lojaAtual;
	}
	
	void OnClick () {
		// Relies on Start having set objeto. OnSlide also guards against a null objeto.
		if(controle == 0 && qualLoja != objeto.lojaAtual){
			controle = 1;
			qualAtual = objeto.lojaAtual;
			GameObject.Find("GridUIMusicos").GetComponent<UICenterOnChild>().clicado = 1;
			GameObject.Find("GridUIMusicos").GetComponent<UICenterOnChild>().objeto = this.transform;
			GameObject.Find("GridUIMusicos").GetComponent<UICenterOnChild>().Recenter();
			// islocal makes -900 a local offset. MudaLoja runs when the slide-out ends.
			iTween.MoveTo(GameObject.Find("Loja"),iTween.Hash("position",new Vector3(-900,0,0),"time",0.3f,"oncomplete","MudaLoja","islocal",true,"oncompletetarget",this.gameObject));
		}
	}

	public void OnSlide(){
		if(controle == 0 && objeto != null && qualLoja != objeto.lojaAtual){
			controle = 1;
			qualAtual = objeto.lojaAtual;
			GameObject.Find("GridUIMusicos").GetComponent<UICenterOnChild>().clicado = 1;
			GameObject.Find("GridUIMusicos").GetComponent<UICenterOnChild>().objeto = this.transform;
			GameObject.Find("GridUIMusicos").GetComponent<UICenterOnChild>().Recenter();
			iTween.MoveTo(GameObject.Find("Loja"),iTween.Hash("position",new Vector3(-900,0,0),"time",0.3f,"oncomplete","MudaLoja","islocal",true,"oncompletetarget",this.gameObject));
		}
	}

	public void MudaLoja(){
		Destroy(GameObject.Find("Loja"));
		// The prefab path is LojaMusicos/UIPanel followed by this tab's qualLoja.
		loja = (GameObject)Resources.Load("LojaMusicos/UIPanel" + qualLoja);
		GameObject instance = NGUITools.AddChild(GameObject.Find("AnchorLoja"),loja);
		instance.transform.parent = GameObject.Find("AnchorLoja").transform;
		instance.transform.localPosition = new Vector3(900f,0f,0f);
		instance.name = "Loja"; 
		// This call has no islocal, so iTween treats (0,0,0) as a world position.
		iTween.MoveTo(instance,iTween.Hash("position",new Vector3(0,0,0),"time",0.3f,"oncomplete","Destrava","oncompletetarget",this.gameObject));
		
		// Every label tagged and named "Valor" is redrawn with its parent card's price: white
		// money, or gold stars. The sibling "Moeda" icon is set to match.
		foreach(GameObject valor in GameObject.FindGameObjectsWithTag("Valor")){
			if(valor.name == "Valor"){
				valor.GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
				GameObject pai = GameObject.Find(valor.transform.parent.name);
				if(pai.GetComponent<variaveisMusicos>().preco > 0){
					valor.GetComponent<UILabel>().text = pai.GetComponent<variaveisMusicos>().preco.ToString();
					valor.GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
				} else {
					valor.GetComponent<UILabel>().text = pai.GetComponent<variaveisMusicos>().estrelas.ToString();
					valor.GetComponent<UILabel>().color = new Color(1f,0.8f,0f,1f);
				}

				foreach(Transform child in pai.transform){
					if(child.name == "Moeda"){
						if(pai.GetComponent<variaveisMusicos>().preco > 0){
							child.GetComponent<UISprite>().spriteName = "DINHEIRO";
						} else {
							child.GetComponent<UISprite>().spriteName = "ESTRELA";
						}
					}
				}
			}
		}
		// Set only after the slide-out has finished. Until then the qualLoja != lojaAtual check
		// still treats the old shop as current.
		objeto.lojaAtual = qualLoja;
		bool logado = Prime31.FacebookCombo.isSessionValid();
		// "EmUso" holds either the name of the item in use or the word FACEBOOK.
		if(PlayerPrefs.HasKey(qualLoja.ToLower() + "EmUso" )){
			int numItens = 0;
			// For a normal item, the item is disabled, marked, and labelled with the "musicos4"
			// text. Every lower id is then locked. For example, in-use id 3 greys out
			// tipoMusico+"1" and tipoMusico+"2" and clears their prices.
			if(PlayerPrefs.GetString(qualLoja.ToLower() + "EmUso") != "FACEBOOK"){
				GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower() + "EmUso")).collider.enabled = false;
				foreach(Transform child in GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower() + "EmUso")).transform){
					if(child.name == "Marcado"){
						child.GetComponent<UISprite>().color = new Color(1f,1f,1f,1f);
					}
					if(child.name == "Valor"){
						child.GetComponent<UILabel>().color = new Color(0f,1f,1f,1f);
						child.gameObject.AddComponent("carregaTexto");
						child.GetComponent<carregaTexto>().TextoDinamico("musicos4");
					}
					if(child.name == "Moeda"){
						child.GetComponent<UISprite>().color = new Color(1f,1f,1f,0f);
					}
				}
				numItens = GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower() + "EmUso")).GetComponent<variaveisMusicos>().id; 
				for(int i = 1;i < numItens; i++){
					GameObject.Find(tipoMusico + i).collider.enabled = false;
					foreach(Transform child in GameObject.Find(tipoMusico + i).transform){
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
			} else {
				// In the FACEBOOK case, the "Jogo" key names the reference item and the loop
				// includes its id. For example, id 3 locks items 1, 2 and 3.
				numItens = GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower() + "Jogo")).GetComponent<variaveisMusicos>().id;
				for(int i = 1;i <= numItens; i++){
					GameObject.Find(tipoMusico + i).collider.enabled = false;
					foreach(Transform child in GameObject.Find(tipoMusico + i).transform){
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

				// With a valid Facebook session, the stored user's 164×164 picture is fetched in a
				// coroutine and assigned later in the callback. The name label and invite text are
				// set right away.
				if(logado){
					string face = PlayerPrefs.GetString(qualLoja.ToLower() + "Facebook");
					StartCoroutine(Prime31.Facebook.instance.fetchImageAtUrl("https://graph.facebook.com/v2.0/" + face + "/picture?width=164&height=164", (tex) =>
	                {   
	                	GameObject.Find(qualLoja.ToLower() + "Face").GetComponent<UITexture>().material.mainTexture = tex;
					}));
					GameObject.Find(qualLoja.ToLower() + "NomeFace").GetComponent<UILabel>().text = PlayerPrefs.GetString(qualLoja.ToLower() + "Nome");
					GameObject.Find(qualLoja.ToLower() + "Convidar").GetComponent<UILabel>().text = string.Empty;
				}
			}
		}
	}
	
	/// <summary>
	/// Resets controle on all three tab objects, so every tab unlocks whichever one started the
	/// switch.
	/// </summary>
	private void Destrava(){
		GameObject.Find("Vocais").GetComponent<mudaTipoMusico>().controle = 0;
		GameObject.Find("Baixistas").GetComponent<mudaTipoMusico>().controle = 0;
		GameObject.Find("Bateristas").GetComponent<mudaTipoMusico>().controle = 0;
	}
}

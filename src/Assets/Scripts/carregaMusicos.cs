/*
 * Opens the musicians panel. It fades the camera in, starts "Audio/Tema3" with its volume tweened
 * to 0.5, and after one second loads "LojaMusicos/UIPanelVocais" as "Loja", sliding it in from x =
 * 900. The "Vocais", "Baixistas" and "Bateristas" colliders stay off until that load finishes, so
 * they take no clicks before a panel exists. Prices and the in-use item come from variaveisMusicos
 * and the "vocaisEmUso" key, following the same steps as mudaTipoManager.MudaLoja.
 */
using UnityEngine;
using System.Collections;

public class carregaMusicos : MonoBehaviour {
	
	public GameObject loja;
	public string lojaAtual;
	public string tipoMoeda;
	public string tipoMusico;
	public string musico;
	private GameObject pai;
	
	void Awake(){
		// Frees unreferenced assets and forces a garbage collection as the scene starts; Start
		// does this again after starting the coroutine.
		Resources.UnloadUnusedAssets();
        System.GC.Collect();
		// Starting values: item names begin with "Vocal" (Vocal1, Vocal2, …), and the current
		// panel is "Vocais", which matches the prefab loaded in Carrega.
		tipoMusico = "Vocal";
		lojaAtual = "Vocais";
    }
	
	// Use this for initialization
	void Start () {
		iTween.CameraFadeAdd();
		// Starts fully faded and clears over 0.7 seconds.
		iTween.CameraFadeFrom(1, 0.7f);
		
		// Carrega runs as a coroutine, so the lines after this one execute before the panel loads.
		StartCoroutine(Carrega());
		Resources.UnloadUnusedAssets();
        System.GC.Collect();
		
		AudioSource musica = GameObject.Find("ObjMusica").GetComponent<AudioSource>();
		musica.clip = Resources.Load("Audio/Tema3") as AudioClip;
		musica.audio.Play();
		iTween.AudioTo(GameObject.Find("ObjMusica"),iTween.Hash("audiosource",musica, "volume", 0.5f, "time", 1));
		
		GameObject.Find("Vocais").collider.enabled = false;
		GameObject.Find("Baixistas").collider.enabled = false;
		GameObject.Find("Bateristas").collider.enabled = false;
	}
	
	IEnumerator Carrega(){
		yield return new WaitForSeconds(1F);
		loja = (GameObject)Resources.Load("LojaMusicos/UIPanelVocais");
		
		GameObject item = NGUITools.AddChild(GameObject.Find("AnchorLoja"),loja);
		item.transform.parent = GameObject.Find("AnchorLoja").transform;
      	item.transform.localPosition = new Vector3(900,0,0);
		item.name = "Loja";
		iTween.MoveTo(item,iTween.Hash("position",new Vector3(0, 0, 0), "time", 0.3F));
		// Slides VoltaLojaMusicos to local (-297, 244, 9) over 0.6 s, twice the panel's 0.3 s.
		iTween.MoveTo(GameObject.Find("VoltaLojaMusicos"),iTween.Hash("position",new Vector3(-297, 244, 9), "time", 0.6f, "islocal",true ));
		
		foreach(GameObject child in GameObject.FindGameObjectsWithTag("Valor")){
			 if(child.name == "Valor"){
					child.GetComponent<UILabel>().color = new Color(1,1,1,1);
					pai = GameObject.Find(child.transform.parent.name);
					// Same rule as the managers panel: a preco above 0 shows preco, otherwise
					// estrelas in the (1, 0.8, 0) tint.
					if(pai.GetComponent<variaveisMusicos>().preco > 0){ 
						child.GetComponent<UILabel>().text = pai.GetComponent<variaveisMusicos>().preco.ToString();
						child.GetComponent<UILabel>().color = new Color(1,1,1,1);
					}else{
						child.GetComponent<UILabel>().text = pai.GetComponent<variaveisMusicos>().estrelas.ToString();
						child.GetComponent<UILabel>().color = new Color(1,0.8f,0,1);
					}
					foreach (Transform moeda in pai.transform){
						if(moeda.name == "Moeda"){
							if(pai.GetComponent<variaveisMusicos>().preco > 0){ 
								moeda.GetComponent<UISprite>().spriteName = "DINHEIRO";
							}else{
								moeda.GetComponent<UISprite>().spriteName = "ESTRELA";
							}
						}
					}
			 }
		}
		
		
		GameObject.Find("Vocais").collider.enabled = true;
		GameObject.Find("Baixistas").collider.enabled = true;
		GameObject.Find("Bateristas").collider.enabled = true;
		
		// The item counts as in use only when the key exists and holds neither "VAZIO" nor an
		// empty string.
		if(PlayerPrefs.HasKey("vocaisEmUso") && PlayerPrefs.GetString("vocaisEmUso") != "VAZIO" && PlayerPrefs.GetString("vocaisEmUso") != string.Empty){
				GameObject.Find(PlayerPrefs.GetString("vocaisEmUso")).collider.enabled = false;
				foreach(Transform filho in GameObject.Find(PlayerPrefs.GetString("vocaisEmUso")).transform){
					if(filho.name == "Marcado"){
							filho.GetComponent<UISprite>().color = new Color(1, 1, 1, 1f);
						}
					if(filho.name == "Valor"){
							filho.GetComponent<UILabel>().color = new Color(0, 1, 1, 1f);
							filho.gameObject.AddComponent<carregaTexto>();
							filho.GetComponent<carregaTexto>().TextoDinamico("musicos4");
						}
					if(filho.name == "Moeda"){
							filho.GetComponent<UISprite>().color = new Color(1, 1, 1, 0);
						}
				}
				int id = GameObject.Find(PlayerPrefs.GetString("vocaisEmUso")).GetComponent<variaveisMusicos>().id;
				// For an in-use id of 3, Vocal1 and Vocal2 lose their colliders and get a 0.6 grey
				// background, a hidden Moeda and an empty Valor.
				for(int i = 1; i < id; i ++){
						GameObject.Find(tipoMusico+i).collider.enabled = false;
						foreach(Transform filho in GameObject.Find(tipoMusico+i).transform){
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

/*
 * Opens the managers shop scene on the Roadies tab. Start fades the camera in, switches the music
 * and blocks the three tab buttons. The Carrega coroutine then slides the Roadies panel in and
 * labels each item with its money or star price. It unblocks the tabs and, if a roadie is saved as
 * in use, marks it and greys out the roadies before it.
 */
using UnityEngine;
using System.Collections;

public class carregaManagers : MonoBehaviour {
	
	public GameObject loja;
	public string lojaAtual;
	public string tipoMoeda;
	public string tipoManager;
	public string manager;
	GameObject pai;
	
	/// <summary>
	/// These are the defaults for the first tab, in place before any item is clicked.
	/// </summary>
	void Awake () {
		tipoManager = "Roadie";
		lojaAtual = "Roadies";
	}
	
	void Start () {
		
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom( 1.0f, 0.7f );
		
		StartCoroutine(Carrega());
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		var musica = GameObject.Find ("ObjMusica").GetComponent<AudioSource>();

		musica.clip = Resources.Load("Audio/Tema3") as AudioClip;
		musica.audio.Play();
		
		iTween.AudioTo(GameObject.Find("ObjMusica"), iTween.Hash("audiosource", musica, "volume", 0.5f, "time", 1));
		// The tabs stay unclickable until Carrega re-enables them after building the panel.
		GameObject.Find("Roadies").collider.enabled = false;	
		GameObject.Find("Produtores").collider.enabled = false;
		GameObject.Find("Empresarios").collider.enabled = false;
	}
	
	IEnumerator Carrega() {
		// The panel appears one second in, after the 0.7-second camera fade has ended.
		yield return new WaitForSeconds(1);
				
		loja = Resources.Load("LojaManagers/UIPanelRoadies") as GameObject;
		var item = NGUITools.AddChild(GameObject.Find("AnchorLoja"), loja);
		item.transform.parent = GameObject.Find("AnchorLoja").transform;
		// The panel starts 900 units to the right and slides to the anchor's origin in 0.3 s.
		item.transform.localPosition = new Vector3(900f,0f,0f);
		item.name = "Loja";
		
		iTween.MoveTo(item, iTween.Hash("position", new Vector3(0f,0f,0f), "time", 0.3f));
						
		iTween.MoveTo(GameObject.Find("VoltaLojaManagers"), iTween.Hash("position", new Vector3(-297f,244f,9f), "time", 0.6f, "islocal", true));
			
		foreach(GameObject label in GameObject.FindGameObjectsWithTag("Valor")) {
				if(label.name == "Valor") {
					label.GetComponent<UILabel>().color = new Color(1,1,1,1);
					// The parent is looked up by its name. A positive preco shows the money price
					// with the DINHEIRO icon; otherwise the star cost is shown in gold with the
					// ESTRELA icon.
					pai = GameObject.Find(label.transform.parent.name);
					if(pai.GetComponent<variaveisManagers>().preco > 0) {
						label.GetComponent<UILabel>().text = pai.GetComponent<variaveisManagers>().preco.ToString();
						label.GetComponent<UILabel>().color = new Color(1,1,1,1);
					} else {
						label.GetComponent<UILabel>().text = pai.GetComponent<variaveisManagers>().estrelas.ToString();
						label.GetComponent<UILabel>().color = new Color(1,0.8f,0,1);
					}
					foreach (Transform filho in pai.transform) {
						if(filho.name == "Moeda") {
							if(pai.GetComponent<variaveisManagers>().preco > 0) {
								filho.GetComponent<UISprite>().spriteName = "DINHEIRO";
							} else {
								filho.GetComponent<UISprite>().spriteName = "ESTRELA";
							}
						}
					}
				}
			}
			
			GameObject.Find("Roadies").collider.enabled = true;	
			GameObject.Find("Produtores").collider.enabled = true;
			GameObject.Find("Empresarios").collider.enabled = true;
			// The in-use roadie gets its collider disabled, its check mark shown and its coin
			// hidden. Its label is replaced by the "musicos4" text from carregaTexto.
			if(PlayerPrefs.HasKey("roadiesEmUso")) {
				GameObject.Find(PlayerPrefs.GetString("roadiesEmUso")).collider.enabled = false;
				foreach (Transform filho in GameObject.Find(PlayerPrefs.GetString("roadiesEmUso")).transform) { // mudar cosias para estar em uso
					
					if(filho.name == "Marcado") {
						filho.GetComponent<UISprite>().color = new Color(1,1,1,1);
					}
					
					if(filho.name == "Valor") {
						filho.GetComponent<UILabel>().color = new Color (0,1,1,1);
						filho.gameObject.AddComponent("carregaTexto");
						filho.GetComponent<carregaTexto>().TextoDinamico("musicos4");
					}
					
					if(filho.name == "Moeda") {
						filho.GetComponent<UISprite>().color = new Color(1,1,1,0);
					}
				}
				
				
				// desabilitar os que nao foram comprados ainda
				var id = GameObject.Find(PlayerPrefs.GetString("roadiesEmUso")).GetComponent<variaveisManagers>().id;
				
				// Names are tipoManager plus an index. With the default "Roadie" and id 3,
				// "Roadie1" and "Roadie2" are disabled and greyed.
				for(var i = 1; i < id; i++) {
					GameObject.Find(tipoManager + i).collider.enabled = false;
					foreach (Transform filho in GameObject.Find(tipoManager + i).transform) {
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

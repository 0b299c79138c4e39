/*
 * Switches the displayed panel when one of the panel items is clicked or slid to. The current
 * "Loja" object slides out to local x = -900 and is destroyed when that tween ends. A prefab
 * loaded from "LojaManagers/UIPanel" plus qualLoja then slides in from x = 900. The controle flag
 * blocks a second switch while the tweens run: MudaLoja runs only from the first tween's
 * oncomplete, and Destrava, run when the second tween completes, clears controle again. MudaLoja
 * also refreshes price labels, records the new lojaAtual on the shared carregaManagers, and greys
 * out the items up to the one stored in PlayerPrefs as in use.
 */
using UnityEngine;

public class mudaTipoManager : MonoBehaviour {
	//Atribuir em cada item do painel
	public string qualLoja;
	/// <summary>
	/// Prefix of the item object names: item N is looked up as tipoManager followed by N, so prefix
	/// P and id 3 give "P3".
	/// </summary>
	public string tipoManager;
	public carregaManagers objeto;

	private string qualAtual;
	private GameObject loja;
	/// <summary>
	/// 0 while idle and 1 from the start of a switch until Destrava resets it, which keeps a second
	/// click or slide from starting overlapping tweens.
	/// </summary>
	private int controle = 0;
	
	void Start (){
		//Recuperando objetos de script
		objeto = GameObject.Find("Main Camera").GetComponent<carregaManagers>();
		qualAtual = objeto.lojaAtual;
	}
	
	void OnClick () {
		// Ignored while a switch is running or when this item's panel is already the current one,
		// so clicking the active item does nothing.
		if(controle == 0 && qualLoja != objeto.lojaAtual){
			controle = 1;
			qualAtual = objeto.lojaAtual;
			// Sets the grid's clicado flag and objeto target to this item before Recenter runs.
			GameObject.Find("GridUIManagers").GetComponent<UICenterOnChild>().clicado = 1;
			GameObject.Find("GridUIManagers").GetComponent<UICenterOnChild>().objeto = transform;
			GameObject.Find("GridUIManagers").GetComponent<UICenterOnChild>().Recenter();
			// The oncomplete callback, targeted at this gameObject, calls MudaLoja once the
			// slide-out finishes, so the old panel is destroyed only after it has moved away.
			iTween.MoveTo(GameObject.Find("Loja"),iTween.Hash("position",new Vector3(-900, 0, 0), "time", 0.3F,"oncomplete","MudaLoja", "islocal",true,"oncompletetarget",gameObject));
		}
	}

	
	public void OnSlide() {
		// Same switch sequence as OnClick, but it also does nothing while objeto is still null.
		if(controle == 0 && objeto != null && qualLoja != objeto.lojaAtual ){
			controle = 1;
			qualAtual = objeto.lojaAtual;
			GameObject.Find("GridUIManagers").GetComponent<UICenterOnChild>().clicado = 1;
			GameObject.Find("GridUIManagers").GetComponent<UICenterOnChild>().objeto = transform;
			GameObject.Find("GridUIManagers").GetComponent<UICenterOnChild>().Recenter();
			iTween.MoveTo(GameObject.Find("Loja"),iTween.Hash("position",new Vector3(-900, 0, 0), "time", 0.3F,"oncomplete","MudaLoja", "islocal",true,"oncompletetarget",gameObject));
		}
    }
	
	public void MudaLoja(){
		// Removes the panel that just slid out; the new instance is renamed "Loja" below so the
		// next switch and tween find it by the same name.
		Destroy(GameObject.Find("Loja"));
	
		//Carregando a loja escolhida
		loja = (GameObject)Resources.Load("LojaManagers/UIPanel"+qualLoja);
		// AddChild parents the instance under AnchorLoja. It starts at local x = 900 and tweens to
		// 0, and on completion Destrava unlocks the switch items.
		GameObject item = NGUITools.AddChild(GameObject.Find("AnchorLoja"),loja);
		item.transform.parent = GameObject.Find("AnchorLoja").transform;
     	item.transform.localPosition = new Vector3(900,0,0);
		item.name = "Loja";
		iTween.MoveTo(item,iTween.Hash("position",new Vector3(0, 0, 0), "time", 0.3F,"oncomplete","Destrava","oncompletetarget",gameObject));
		
		//Atualizando Valores
		foreach(GameObject child in GameObject.FindGameObjectsWithTag("Valor")){
			 // Each label named "Valor" shows its parent's preco when it is above zero, otherwise
			 // its estrelas in the (1, 0.8, 0) tint; preco 0 and estrelas 15 shows "15". The
			 // parent is found again by name, so item names need to be unique in the scene.
			 if(child.name == "Valor"){
					child.GetComponent<UILabel>().color = new Color(1,1,1,1);
					GameObject pai = GameObject.Find(child.transform.parent.name);
					if(pai.GetComponent<variaveisManagers>().preco > 0){ 
						child.GetComponent<UILabel>().text = pai.GetComponent<variaveisManagers>().preco.ToString();
						child.GetComponent<UILabel>().color = new Color(1,1,1,1);
					}else{
						child.GetComponent<UILabel>().text = pai.GetComponent<variaveisManagers>().estrelas.ToString();
						child.GetComponent<UILabel>().color = new Color(1,0.8f,0,1);
					}
					// The sibling "Moeda" sprite follows the same preco > 0 test and switches
					// between "DINHEIRO" and "ESTRELA".
					foreach (Transform moeda in pai.transform){
						if(moeda.name == "Moeda"){
							if(pai.GetComponent<variaveisManagers>().preco > 0){ 
								moeda.GetComponent<UISprite>().spriteName = "DINHEIRO";
							}else{
								moeda.GetComponent<UISprite>().spriteName = "ESTRELA";
							}
						}
					}
			 }
		}
		
		//Alterando variável de loja atual
		objeto.lojaAtual = qualLoja;
		
		//Verifica o último item comprado e bloqueia os itens anteriores
		if(PlayerPrefs.HasKey(qualLoja.ToLower()+"EmUso") ){ 
				// The key is the lowercased panel name plus "EmUso", so "Roadies" reads
				// "roadiesEmUso". Its value names the item in use, whose collider is turned off so
				// it no longer takes clicks.
				GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower()+"EmUso")).collider.enabled = false;
				foreach(Transform filho in GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower()+"EmUso")).transform){
					if(filho.name == "Marcado"){
							filho.GetComponent<UISprite>().color = new Color(1, 1, 1, 1f);
						}
					if(filho.name == "Valor"){
							filho.GetComponent<UILabel>().color = new Color(0, 1, 1, 1f);
							// The in-use label is tinted (0, 1, 1), and its text is set through
							// carregaTexto.TextoDinamico with "musicos4".
							filho.gameObject.AddComponent<carregaTexto>();
							filho.GetComponent<carregaTexto>().TextoDinamico("musicos4");
						}
					if(filho.name == "Moeda"){
							filho.GetComponent<UISprite>().color = new Color(1, 1, 1, 0);
						}
				}
				int id = GameObject.Find(PlayerPrefs.GetString(qualLoja.ToLower()+"EmUso")).GetComponent<variaveisManagers>().id;
				// Items from id 1 up to, but not including, the in-use id are locked. For id 4,
				// tipoManager+"1" to "3" lose their colliders and get a 0.6 grey background, a
				// hidden Moeda and an empty Valor; for id 1 the loop does nothing.
				for(int i = 1; i < id; i ++){
						GameObject.Find(tipoManager+i).collider.enabled = false;
						foreach(Transform filho in GameObject.Find(tipoManager+i).transform){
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
	
	void Destrava(){
		// Only these three named objects are reset, and each must carry mudaTipoManager or
		// GetComponent returns null and the assignment throws.
		GameObject.Find("Roadies").GetComponent<mudaTipoManager>().controle = 0;
		GameObject.Find("Produtores").GetComponent<mudaTipoManager>().controle = 0;
		GameObject.Find("Empresarios").GetComponent<mudaTipoManager>().controle = 0;
	}
	
}

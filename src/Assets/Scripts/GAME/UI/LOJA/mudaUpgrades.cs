/*
 * Switches the upgrade shop between product categories. Clicking or sliding to a product button
 * slides the current shop panel off screen, and the tween's end callback destroys that panel. It
 * then builds the panel for this button's category and fills in the next upgrade's price, buy
 * buttons, stars and stat bars. The carregaUpgrades component on the Main Camera holds which shop
 * is open, and its lojaAtual is updated only after the new panel is built. OnClick and OnSlide act
 * only while controle is 0; the four product buttons are set to 1 during the rebuild and back to 0
 * when MudaLoja ends.
 */
using UnityEngine;
using System.Runtime;
using System.Collections;
using System;


public class mudaUpgrades : MonoBehaviour {	
	
	/// <summary>
	/// Category this button opens. It builds the prefab path LojaUpgrades/UIPanel + qualLoja and
	/// the panel name Loja + qualLoja, and in lowercase it prefixes the PlayerPrefs keys for the
	/// level bought.
	/// </summary>
	public string qualLoja;
	public carregaUpgrades objeto;
	private string qualAtual;
	private GameObject loja;
	/// <summary>
	/// Input lock: 0 lets OnClick and OnSlide start a switch, 1 blocks them. The handler sets it to
	/// 1 on itself, DestroiLoja sets it to 1 on all four product buttons, and MudaLoja resets them
	/// to 0.
	/// </summary>
	public int controle;
	/// <summary>
	/// Index for the XML product name lookup (id upgrades + qualNumero); it is also stored on
	/// carregaUpgrades.numero.
	/// </summary>
	public int qualNumero;
	/// <summary>
	/// Product whose cost, skill and stat bonus are shown. For the stat shops it is the next star
	/// level; for Adesivos it is a sticker entry.
	/// </summary>
	public variaveisProdutos componente;
	/// <summary>
	/// Set to 1 when the saved level is above 5, meaning all six stars are owned, so no buy buttons
	/// are shown.
	/// </summary>
	private int encerra;
	private GameObject guitarra;
	private variaveisGuitarras guita;
	private int tierGuita;
	/// <summary>
	/// Percentage added to price, stars and skill, chosen from the tier of the guitar in use. As a
	/// field it keeps its earlier value when the tier is outside 1 to 6.
	/// </summary>
	private float pct;

	void Start(){

		objeto = GameObject.Find("Main Camera").GetComponent<carregaUpgrades>();
		qualAtual = objeto.lojaAtual;


	}
	
	/// <summary>
	/// Tap handler that starts a switch. It centres the product grid on this button, hides the buy
	/// buttons, collapses both stat bars, and slides out the style label and the open shop panel.
	/// Dragging stays off until MudaLoja turns it back on, and the old panel's tween calls
	/// DestroiLoja on this object when it ends.
	/// </summary>
	void OnClick () {
		
		if(controle == 0){
			
			controle = 1;

			// Read at tap time rather than only in Start, because another button may have changed
			// the open shop since then.
			qualAtual = objeto.lojaAtual;

			GameObject.Find("GridUIProdutos").GetComponent<UICenterOnChild>().clicado = 1;
			GameObject.Find("GridUIProdutos").GetComponent<UICenterOnChild>().objeto = this.transform;
			GameObject.Find("GridUIProdutos").GetComponent<UICenterOnChild>().Recenter();


			// Parking all four buy buttons at y -500 hides them; MudaLoja brings back only the
			// ones that apply.
			iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position",new Vector3(187,-500,80),"time",0.3f,"islocal",true));
			iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position",new Vector3(187,-500,80),"time",0.3f,"islocal",true));
			iTween.MoveTo(GameObject.Find("BotaoJaComprada"), iTween.Hash("position",new Vector3(187,-500,80),"time",0.3f,"islocal",true));
			iTween.MoveTo(GameObject.Find("BotaoTempo"), iTween.Hash("position",new Vector3(187,-500,80),"time",0.3f,"islocal",true));

			GameObject.Find("BarraPoder").transform.localScale = new Vector3(1, 12, 1);
			GameObject.Find("BarraPoderExtra").transform.localScale = new Vector3(1, 12, 1);

			iTween.MoveTo(GameObject.Find("ProdutoEstilo"),iTween.Hash("position", new Vector3(-900,368,0),"time",0.3f,"islocal",true)); 

			// The sticker panel sits at y 184, as MudaLoja places it, so it slides out at that
			// height instead of 0.
			if(qualAtual != "Adesivos"){
				iTween.MoveTo(GameObject.Find("Loja"+qualAtual), iTween.Hash("position",new Vector3(900,0,0),"time",0.3f, "islocal",true, "oncomplete","DestroiLoja", "oncompletetarget",this.gameObject));
			}
			else{
				iTween.MoveTo(GameObject.Find("Loja"+qualAtual), iTween.Hash("position",new Vector3(900,184,0),"time",0.3f, "islocal",true, "oncomplete","DestroiLoja", "oncompletetarget",this.gameObject));
			
			}
		

			GameObject.Find("UIPanelProdutos").GetComponent<UIDraggablePanel>().enabled = false;

			
			// If no sticker is saved for the guitar in use, the sticker mesh is made fully
			// transparent during the switch.
			if(GameObject.Find("adesivo")){
				
				if(!PlayerPrefs.HasKey("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))){
					GameObject adesivo = GameObject.Find("adesivo");
					adesivo.renderer.material.SetColor("_Color", new Color(0,0,0,0));
				}
				
			}

			// Marcacao turns transparent unless the target is Adesivos; MudaLoja makes it opaque
			// again when the sticker shop opens.
			if(qualLoja!="Adesivos"){
				GameObject.Find("Marcacao").GetComponent<UISprite>().color = new Color(1,1,1,0);
			}
		}
		


	}

	/// <summary>
	/// Same switch as OnClick for a slide gesture. It also requires carregaUpgrades to have been
	/// found, and it resets only BarraPoder, leaving BarraPoderExtra as it is.
	/// </summary>
	public void OnSlide(){
		
		


		if( controle == 0 && objeto != null){
			
			controle = 1;

			qualAtual = objeto.lojaAtual;

			GameObject.Find("GridUIProdutos").GetComponent<UICenterOnChild>().clicado = 1;
			GameObject.Find("GridUIProdutos").GetComponent<UICenterOnChild>().objeto = this.transform;
			GameObject.Find("GridUIProdutos").GetComponent<UICenterOnChild>().Recenter();


			iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position",new Vector3(187,-500,80),"time",0.3f,"islocal",true));
			iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position",new Vector3(187,-500,80),"time",0.3f,"islocal",true));
			iTween.MoveTo(GameObject.Find("BotaoJaComprada"), iTween.Hash("position",new Vector3(187,-500,80),"time",0.3f,"islocal",true));
			iTween.MoveTo(GameObject.Find("BotaoTempo"), iTween.Hash("position",new Vector3(187,-500,80),"time",0.3f,"islocal",true));
			
			GameObject.Find("BarraPoder").transform.localScale = new Vector3(1, 12, 1);
			
			iTween.MoveTo(GameObject.Find("ProdutoEstilo"),iTween.Hash("position", new Vector3(-900,368,0),"time",0.3f,"islocal",true)); 
			if(qualAtual != "Adesivos"){
				iTween.MoveTo(GameObject.Find("Loja"+qualAtual), iTween.Hash("position",new Vector3(900,0,0),"time",0.3f, "islocal",true, "oncomplete","DestroiLoja", "oncompletetarget",this.gameObject));
			}
			else{
				iTween.MoveTo(GameObject.Find("Loja"+qualAtual), iTween.Hash("position",new Vector3(900,184,0),"time",0.3f, "islocal",true, "oncomplete","DestroiLoja", "oncompletetarget",this.gameObject));
				
			}
			
			GameObject.Find("UIPanelProdutos").GetComponent<UIDraggablePanel>().enabled = false;
			
			
			if(GameObject.Find("adesivo")){
				
				if(!PlayerPrefs.HasKey("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))){
					GameObject adesivo = GameObject.Find("adesivo");
					adesivo.renderer.material.SetColor("_Color", new Color(0,0,0,0));
				}
				
			}
			
			if(qualLoja!="Adesivos"){
				GameObject.Find("Marcacao").GetComponent<UISprite>().color = new Color(1,1,1,0);
			}
		}

	}

	/// <summary>
	/// Called by iTween when the outgoing panel finishes moving. It locks Produto1 to Produto4,
	/// destroys the old panel by name and starts MudaLoja; at this point qualAtual still names the
	/// old shop.
	/// </summary>
	void DestroiLoja(){
		
		for(int i = 1; i <= 4; i++ ){
			GameObject.Find("Produto"+i).GetComponent<mudaUpgrades>().controle = 1;

		}

		
		
		Destroy(GameObject.Find("Loja"+qualAtual));
		StartCoroutine(MudaLoja());


		
	}

	/// <summary>
	/// Builds the chosen shop in stages, with waits that let the slide animations play. It then
	/// records the new shop on carregaUpgrades and sets the stat bars, and only at the end
	/// re-enables dragging and unlocks the product buttons.
	/// </summary>
	IEnumerator MudaLoja()
	{


		// The guitar in use is found by its saved name plus PF, and its tier picks pct. Example:
		// tier 3 gives pct 200, so a price of 100 becomes 100 + floor(100*200/100) = 300.
		guita = GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))+"PF").GetComponent<variaveisGuitarras>();
		tierGuita = guita.tier;
		switch (tierGuita)
		{
		case 1:
			pct = 0;
			break;
			
		case 2:
			pct = 59;
			break;
			
		case 3:
			pct = 200;
			break;
			
		case 4:
			pct = 440;
			break;
			
		case 5:
			pct = 760;
			break;
			
		case 6:
			pct = 980;
			break;
		}


		// After this wait the panel destroyed in DestroiLoja is gone, so the name lookups below
		// can't match its objects.
		yield return new WaitForSeconds(0.3f); 


		if(qualLoja != "Adesivos"){

			iTween.MoveTo(GameObject.Find("BotaoJaComprada"), iTween.Hash("position",new Vector3(187,-500f,80),"time",0.3f,"islocal",true));

			if(GameObject.Find("adesivo")){
				
				// When a sticker is saved for this guitar, its child named adesivo gets the
				// texture Adesivos/ + carregaUpgrades.adesivo and fades to opaque; otherwise it is
				// left transparent.
				if(PlayerPrefs.HasKey("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))){
					guitarra = GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))+"PF");

					foreach (Transform child in guitarra.transform)
					{
						if(child.name == "adesivo"){
							child.renderer.material.mainTexture = Resources.Load("Adesivos/" + objeto.adesivo) as Texture ;
						}
					}

					iTween.ColorTo(GameObject.Find("adesivo"), iTween.Hash("color", new Color(1,1,1,1),"time",0.1f));
				}
				else{
					GameObject.Find("adesivo").renderer.material.color = new Color(1,1,1,0);
				}
				
			}

			// The new panel starts off screen at x 900 and tweens to the origin, the reverse of
			// the old panel's exit.
			loja = (GameObject)Resources.Load("LojaUpgrades/UIPanel"+qualLoja);
			GameObject novaLoja = NGUITools.AddChild(GameObject.Find ("AnchorLoja"),loja);
			novaLoja.transform.parent = GameObject.Find ("AnchorLoja").transform;
			novaLoja.transform.localPosition = new Vector3(900,0,0);
			
			// The product name comes from the loaded XML node rockLife/telas/string with id
			// upgrades + qualNumero; without ObjCarregaXML the label is left unchanged.
			if(GameObject.Find("ObjCarregaXML")){
				
				
				GameObject objetoLingua = GameObject.Find("ObjCarregaXML");
				carregaXML xmlScript = objetoLingua.GetComponent<carregaXML>();
				var nomeProduto = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='upgrades"+qualNumero+"']/text").InnerText;
				UILabel txt = GameObject.Find("NomeProduto").GetComponent("UILabel") as UILabel;
				txt.text = nomeProduto;
			}


			
			// Named Loja + qualLoja so that the next switch, and DestroiLoja, can find it.
			novaLoja.name = "Loja"+qualLoja;
			
			iTween.MoveTo(novaLoja, iTween.Hash("position", new Vector3(0,0,0),"time",0.3f,"islocal",true));
			
			encerra = 0;
			// The saved value counts the stars bought. Levels 0 to 5 pick Estrela(level+1) as the
			// next purchase, a level above 5 sets encerra, and no key means Estrela1. Example:
			// level 2 picks Estrela3.
			if(PlayerPrefs.HasKey(qualLoja.ToLower() + PlayerPrefs.GetInt("guitarraEmUso"))){
				if(PlayerPrefs.GetInt(qualLoja.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")) <= 5){
					componente = GameObject.Find("Estrela"+(PlayerPrefs.GetInt(qualLoja.ToLower() + PlayerPrefs.GetInt("guitarraEmUso"))+1)).GetComponent<variaveisProdutos>();
				}
				else{
					encerra = 1;
				}
				
			}
			else{
				componente = GameObject.Find("Estrela1").GetComponent<variaveisProdutos>();
			}
			
			// All six stars are greyed, then the first level stars are lit white. UpgradeTo shows
			// the upgrades7 text followed by the next level, e.g. 3 for level 2.
			for(int i = 1; i <= 6; i++){
				GameObject.Find("Estrela"+i).GetComponent<UISprite>().color = new Color(0.3f,0.3f,0.3f,1);
			}
			if(PlayerPrefs.HasKey(qualLoja.ToLower() + PlayerPrefs.GetInt("guitarraEmUso"))){
				for(int i = 1; i <= PlayerPrefs.GetInt(qualLoja.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")) ;i++){
					GameObject.Find("Estrela"+i).GetComponent<UISprite>().color = new Color(1,1,1,1);
				}

				GameObject.Find("UpgradeTo").GetComponent<carregaTexto>().TextoDinamico("upgrades7");
				GameObject.Find("UpgradeTo").GetComponent<UILabel>().text += (PlayerPrefs.GetInt(qualLoja.ToLower() + PlayerPrefs.GetInt("guitarraEmUso"))+1).ToString();
			}
			else{
				GameObject.Find("UpgradeTo").GetComponent<carregaTexto>().TextoDinamico("upgrades7");
				GameObject.Find("UpgradeTo").GetComponent<UILabel>().text += "1";
			}
			if(encerra == 0){

				if(componente.preco > 0){
					componente.preco += Mathf.FloorToInt((componente.preco * pct)/100);
				}
				if(componente.estrelas > 0){
					componente.estrelas += Mathf.FloorToInt((componente.estrelas * pct)/100);
				}
				componente.skill += Mathf.FloorToInt((componente.skill * pct)/100);


				// When the Tempo entry is not "0" and Comprado is non-zero, only BotaoTempo is
				// brought up; otherwise the buy buttons get their values and positions.
				if(PlayerPrefs.GetString(qualLoja.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")+"Tempo") != "0" ){
					if(PlayerPrefs.GetInt(qualLoja.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")+"Comprado") != 0){
						iTween.MoveTo(GameObject.Find("BotaoTempo"), iTween.Hash("position",new Vector3(187,266f,80),"time",0.4f,"islocal",true));
					}
					else{
						GameObject.Find("BotaoCompraDinheiro").transform.FindChild("Valor").GetComponentInChildren<UILabel>().text = componente.preco.ToString();
						GameObject.Find("BotaoCompraEstrelas").transform.FindChild("Valor").GetComponentInChildren<UILabel>().text = componente.estrelas.ToString();
						// With no star cost only the money button shows, and with no price only
						// the star button shows. When both are set, stars go to y 266 and money to
						// y 376.
						if(componente.estrelas == 0){
							iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position",new Vector3(187,266f,80),"time",0.4f,"islocal",true));
						}
						else if(componente.preco == 0){
							iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position",new Vector3(187,266f,80),"time",0.4f,"islocal",true));
						}
						else{
							iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position",new Vector3(187,266f,80),"time",0.4f,"islocal",true));
							iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position",new Vector3(187,376f,80),"time",0.4f,"islocal",true));

						}
					}
				}
				else{
					GameObject.Find("BotaoCompraDinheiro").transform.FindChild("Valor").GetComponentInChildren<UILabel>().text = componente.preco.ToString();
					GameObject.Find("BotaoCompraEstrelas").transform.FindChild("Valor").GetComponentInChildren<UILabel>().text = componente.estrelas.ToString();
					if(componente.estrelas == 0){
						iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position",new Vector3(187,266f,80),"time",0.4f,"islocal",true));
					}
					else if(componente.preco == 0){
						iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position",new Vector3(187,266f,80),"time",0.4f,"islocal",true));
					}
					else{
						iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position",new Vector3(187,266f,80),"time",0.4f,"islocal",true));
						iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position",new Vector3(187,376f,80),"time",0.4f,"islocal",true));
						
					}
				}
				
			}
			else{
				// Every star is owned: UpgradeTo shows upgrades8, no buy button appears, and
				// Estrela6 supplies the bonus for the stat bars.
				GameObject.Find("UpgradeTo").GetComponent<carregaTexto>().TextoDinamico("upgrades8");
				componente = GameObject.Find("Estrela6").GetComponent<variaveisProdutos>();
			}
		}
		else{
			// Sticker shop: placed directly at y 184, z -80 with no slide. Its grid is centred on
			// the sticker saved for this guitar, or on adesivo01 when none is saved.
			loja = (GameObject)Resources.Load("LojaUpgrades/UIPanelAdesivos");
			GameObject novaLoja = NGUITools.AddChild(GameObject.Find ("AnchorLoja"),loja);
			novaLoja.transform.parent = GameObject.Find ("AnchorLoja").transform;
			novaLoja.transform.localPosition = new Vector3(0,184,-80);
			novaLoja.name = "Loja"+qualLoja;
			
			
			GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().enabled = true;
			if(PlayerPrefs.HasKey("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))){
				GameObject BotaoAtivo = GameObject.Find(PlayerPrefs.GetString("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso")));
				GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().clicado = 1;
				GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().objeto = BotaoAtivo.transform;
				GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().Recenter();
				componente = BotaoAtivo.GetComponent<variaveisProdutos>();
			}
			else{
				GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().clicado = 1;
				GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().objeto = GameObject.Find("adesivo01").transform;
				GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().Recenter();
				componente = GameObject.Find("adesivo01").GetComponent<variaveisProdutos>();
			}
			
			
			// Stickers adesivo00 to adesivo28 (29 entries, single digits zero-padded) are unlocked
			// and scaled by pct; after the loop componente is adesivo28.
			for(int i = 0; i <= 28; i++){
				
				if(i<=9){
					GameObject.Find("adesivo0"+i).GetComponent<mudaAdesivo>().controle = 0;
					componente = GameObject.Find("adesivo0"+i).GetComponent<variaveisProdutos>();
					
				}
				else{
					GameObject.Find("adesivo"+i).GetComponent<mudaAdesivo>().controle = 0;
					componente = GameObject.Find("adesivo"+i).GetComponent<variaveisProdutos>();
				}
				
				if(componente.preco > 0){
					componente.preco += Mathf.FloorToInt((componente.preco * pct)/100);
				}
				if(componente.estrelas > 0){
					componente.estrelas += Mathf.FloorToInt((componente.estrelas * pct)/100);
				}
				componente.skill += Mathf.FloorToInt((componente.skill * pct)/100);
				
			}
			GameObject.Find("Marcacao").GetComponent<UISprite>().color = new Color(1,1,1,1);
			// This extra wait happens only on the sticker path, before lojaAtual is updated.
			yield return new WaitForSeconds(0.4f); 
		}
		// From here the new shop counts as the open one, so the next switch slides this panel out.
		objeto.lojaAtual = qualLoja;
		objeto.numero = qualNumero;

		// Each stat shop sets the style label and animates both bars: BarraPoder to the guitar's
		// stat, and BarraPoderExtra to that stat plus the product's bonus. For example, som 40 and
		// bonus 15 give x scales 40 and 55. Adesivos leaves the bars unchanged.
		switch (qualLoja)
		{
			case "Adesivos":
				break;

			case "Captadores":
				GameObject.Find("ProdutoEstilo").GetComponent<carregaTexto>().TextoDinamico("loja2");
				iTween.ScaleTo(GameObject.Find("BarraPoder"), iTween.Hash("scale", new Vector3(guita.som,12,1),"time",0.3f));
				iTween.ScaleTo(GameObject.Find("BarraPoderExtra"), iTween.Hash("scale", new Vector3(guita.som+componente.som,12,1),"time",0.3f));
				break;
			
			case "Cordas":
				GameObject.Find("ProdutoEstilo").GetComponent<carregaTexto>().TextoDinamico("loja3");
				iTween.ScaleTo(GameObject.Find("BarraPoder"), iTween.Hash("scale", new Vector3(guita.facilidade,12,1),"time",0.3f));
				iTween.ScaleTo(GameObject.Find("BarraPoderExtra"), iTween.Hash("scale", new Vector3(guita.facilidade+componente.facilidade,12,1),"time",0.3f));
				break;
			
			case "Palhetas":
				GameObject.Find("ProdutoEstilo").GetComponent<carregaTexto>().TextoDinamico("loja4");
				iTween.ScaleTo(GameObject.Find("BarraPoder"), iTween.Hash("scale", new Vector3(guita.precisao,12,1),"time",0.3f));
				iTween.ScaleTo(GameObject.Find("BarraPoderExtra"), iTween.Hash("scale", new Vector3(guita.precisao+componente.precisao,12,1),"time",0.3f));
				break;

				
		}

		
		// The label slides back in over 1 s, and dragging and the product buttons stay locked for
		// 0.4 s after it starts.
		iTween.MoveTo(GameObject.Find("ProdutoEstilo"),iTween.Hash("position", new Vector3(-318,368,0),"time",1,"islocal",true)); 
		
		yield return new WaitForSeconds(0.4f); 
		

		GameObject.Find("UIPanelProdutos").GetComponent<UIDraggablePanel>().enabled = true;
		




		// This is the only place in the class where controle goes back to 0.
		for(int i = 1; i <= 4; i++ ){
			GameObject.Find("Produto"+i).GetComponent<mudaUpgrades>().controle = 0;

		}


	}
	
}

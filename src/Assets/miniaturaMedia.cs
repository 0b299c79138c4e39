/*
 * Builds the main menu screen. On Start it frees memory, clears multiplayer leftovers in the
 * shared somaPontos object, grants achievements whose PlayerPrefs thresholds are met, and enters
 * the tutorial step stored under "tutorial". Start runs Carrega, which animates the menu buttons
 * in and then, through CarregaIntermediario, runs CarregaMiniatura. That coroutine spawns the
 * equipped guitar as a spinning miniature with its saved colour and sticker. It sets guita and
 * tierGuita before starting BarrasDePoder, which sizes the stat bars from them and may then open
 * the review dialog, the upgrade suggestion or the store prompt.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;
using System.Xml.XPath;
using System.Xml.Serialization;

public class miniaturaMedia : MonoBehaviour {
    
    /// <summary>
    /// Miniature instance spawned by CarregaMiniatura; it stays null when no guitar is equipped.
    /// </summary>
    private GameObject guitarra;
	/// <summary>
	/// Resource name of the equipped guitar, read from "nomeGuitarra" plus the guitarraEmUso index;
	/// it builds the prefab path "Guitarras/&lt;name&gt;PF".
	/// </summary>
	private string qualAtual;
	/// <summary>
	/// Last colour applied to the base mesh. If no colour is stored it keeps its previous value,
	/// which is default (0,0,0,0) on first use, and that matches none of the texture strings.
	/// </summary>
	private Color corTemp;
	/// <summary>
	/// Stats component of the spawned miniature. BarrasDePoder reads estilo, som, facilidade and
	/// precisao from it, so it must be assigned before that coroutine starts.
	/// </summary>
	public variaveisGuitarras guita;
	/// <summary>
	/// Tier copied from guita; BarrasDePoder maps it to the divisor div.
	/// </summary>
	private int tierGuita;
	/// <summary>
	/// Divisor that shrinks upgrade bonuses by guitar tier. Tiers 1 to 6 set it; any other tier
	/// leaves whatever value it already held.
	/// </summary>
	private float div;
	private carregaXML xmlScript;
	public somaPontos objPontos;
	/// <summary>
	/// Most recently spawned popup. It is shared by the suggestion, store and tutorial prompts.
	/// </summary>
	private GameObject prompt;
    
    // Use this for initialization
	void Start () {
		//limpa memória
		Resources.UnloadUnusedAssets();
		// The assets are unloaded and a collection is forced on entering the menu, so memory left
		// by the previous scene is freed before the miniature and prompts are loaded.
		System.GC.Collect();
		
		//muda variável pro botão android no caso do back
		botaoVoltaAndroid.Instance.qualTela = "Abertura";
		
		//seta background do achievement e leaderboard
		GameObject.Find("BackgroundAchiev").GetComponent<UISlicedSprite>().spriteName = "ACHIEVSBOT";
		// Find looks objects up by name, so every name used in this class must match an object in
		// the loaded scene.
		GameObject.Find("BackgroundLeader").GetComponent<UISlicedSprite>().spriteName = "LEADER";
	
		//pega objeto pontos
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		
		//destroi objeto multiplayer se tiver
		if(GameObject.Find("ObjMP")){
			// The multiplayer object is destroyed only if it exists, so entering the menu from
			// single player does nothing here.
			Destroy(GameObject.Find("ObjMP"));
		}
		
		//reseta flag de desconexão do multiplayer
		if(objPontos.desconectou == 1){
			// These resets keep the next multiplayer session from inheriting the disconnect flag
			// and mode choice of the last one.
			objPontos.desconectou = 0;
		}
		
		//reseta seleção de modo no multiplayer
		objPontos.specialretry = 0;
		
		//atualiza pontos pegos no multiplayer
		objPontos.AtualizaPontos();
		
		//pega objeto de textos
		if(GameObject.Find("ObjCarregaXML")){
			// xmlScript is only assigned when the text loader object exists; BarrasDePoder does
			// its own lookup instead of using this field.
			GameObject objetoLingua = GameObject.Find("ObjCarregaXML");
			xmlScript = objetoLingua.GetComponent<carregaXML>();
		}
		
		//verifica se ganhou algum achievement/leaderboard OFFLINE
		if(PlayerPrefs.HasKey("jogosMP")){
			
			//achievements por partidas
			if(PlayerPrefs.GetInt("jogosMP") >= 500 && !PlayerPrefs.HasKey("rl23")){
				// Each achievement block follows one pattern: the local "rl" flag and the
				// contagemAchievs counter are written whether or not the player is signed in, and
				// a block whose flag is already set is skipped. The service is only called when
				// signed in. Example: jogosMP = 600 unlocks only the first tier and sets rl23.
				if(Prime31.PlayGameServices.isSignedIn()){
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_1", true);
				}
				PlayerPrefs.SetInt("rl23",1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
			}
			// The tiers are independent checks, not else-ifs, so a count of 3000 reached at once
			// passes all three and adds 3 to contagemAchievs in one Start.
			if(PlayerPrefs.GetInt("jogosMP") >= 1500 && !PlayerPrefs.HasKey("rl24")){
				if(Prime31.PlayGameServices.isSignedIn()){
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_2", true);
				}
				PlayerPrefs.SetInt("rl24",1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
			}
			if(PlayerPrefs.GetInt("jogosMP") >= 3000 && !PlayerPrefs.HasKey("rl25")){
				if(Prime31.PlayGameServices.isSignedIn()){
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_3", true);
				}
				PlayerPrefs.SetInt("rl25",1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
			}
		}
		
		// This block needs all four conditions. The key must exist, must not equal the value
		// 123456789, its flag must be unset and it must be at least 10.
		if(PlayerPrefs.HasKey("vitoriasMP") && PlayerPrefs.GetInt("vitoriasMP") != 123456789 && !PlayerPrefs.HasKey("rl26") && PlayerPrefs.GetInt("vitoriasMP") >= 10){
				if(Prime31.PlayGameServices.isSignedIn()){
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_4", true);
				}
				PlayerPrefs.SetInt("rl26",1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
		}
		
		//achievements
		if(PlayerPrefs.GetInt("statsVitoriasMP") >= 500 && !PlayerPrefs.HasKey("rl23")){
			// GetInt returns 0 for a missing key, so a player with no statsVitoriasMP never enters
			// these blocks. They share the rl23, rl24 and rl25 flags with the jogosMP checks
			// above, so whichever check passes first sets the flag and the other check is then
			// skipped.
			if(Prime31.PlayGameServices.isSignedIn()){
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_5", true);
			}
			PlayerPrefs.SetInt("rl23",1);
			PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
		}
		if(PlayerPrefs.GetInt("statsVitoriasMP") >= 1500 && !PlayerPrefs.HasKey("rl24")){
			if(Prime31.PlayGameServices.isSignedIn()){
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_2", true);
			}
			PlayerPrefs.SetInt("rl24",1);
			PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
		}
		if(PlayerPrefs.GetInt("statsVitoriasMP") >= 3000 && !PlayerPrefs.HasKey("rl25")){
			if(Prime31.PlayGameServices.isSignedIn()){
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_3", true);
			}
			PlayerPrefs.SetInt("rl25",1);
			PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
		}
		// The money check reads plain PlayerPrefs, while the fan checks below read through
		// CryptoPlayerPrefs with a default of 0.
		if(PlayerPrefs.GetInt("dinheiro") >= 60000 && !PlayerPrefs.HasKey("rl22")){
			if(Prime31.PlayGameServices.isSignedIn()){
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_6", true);
			}
			PlayerPrefs.SetInt("rl22",1);
			PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
		}
		// The three fan thresholds, 800000, 2000000 and 5000000, work like the game-count tiers:
		// several can unlock in the same Start.
		if(CryptoPlayerPrefs.GetInt("fans",0) >= 800000 && !PlayerPrefs.HasKey("rl27")){
			if(Prime31.PlayGameServices.isSignedIn()){
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_7", true);
			}
			PlayerPrefs.SetInt("rl27",1);
			PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
		}
		if(CryptoPlayerPrefs.GetInt("fans",0) >= 2000000 && !PlayerPrefs.HasKey("rl28")){
			if(Prime31.PlayGameServices.isSignedIn()){
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_8", true);
			}
			PlayerPrefs.SetInt("rl28",1);
			PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
		}
		if(CryptoPlayerPrefs.GetInt("fans",0) >= 5000000 && !PlayerPrefs.HasKey("rl29")){
			if(Prime31.PlayGameServices.isSignedIn()){
				Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_9", true);
			}
			PlayerPrefs.SetInt("rl29",1);
			PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
		}
		
		//zera escala dos balões
		GameObject.Find("Balao").transform.localScale = new Vector3(0f, 0f, 0f);
		// The balloon and stats panel start collapsed; CarregaMiniatura and BarrasDePoder scale
		// them up later. The panel uses 0.001 instead of 0, with z kept at 1.
		GameObject.Find("PanelPoderes").transform.localScale = new Vector3(0.001f, 0.001f, 1f);
		
		//pega nome da guitarra
		GameObject.Find("Guitarra").GetComponent<UILabel>().text = PlayerPrefs.GetString("nomeJogoGuitarra" + PlayerPrefs.GetInt("guitarraEmUso"));
		
		// The loader coroutine starts before the tutorial checks, so button animations and
		// tutorial greying happen in the same frame.
		StartCoroutine(Carrega());
		
		//desligar setas do tutorial
		GameObject.Find("SetaJogar").GetComponent<UISprite>().enabled = false;
		// All three tutorial arrows start hidden; Tutorial and abrePromptLoja switch individual
		// ones back on.
		GameObject.Find("SetaUpgrade").GetComponent<UISprite>().enabled = false;
		GameObject.Find("SetaInapp").GetComponent<UISprite>().enabled = false;
		
		//faz tutorial se necessário
		if(PlayerPrefs.GetInt("tutorial") == 4){
			// Steps 4, 5, 8 and 9 disable the same four buttons and tint their backgrounds 50%
			// grey, so only the tutorial's target stays usable. They differ only in the Tutorial
			// id: 12, 13, 14 and 142.
			GameObject.Find("Musicos").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundMusicos").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("Instrumentos").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundInstrumentos").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("Equipe").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundEquipe").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("Balao").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundBalao").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			// Tutorial 12 waits 0.5 s before its prompt, letting Carrega's button animations start
			// first.
			StartCoroutine(Tutorial(12));
		}
		if(PlayerPrefs.GetInt("tutorial") == 5){
			GameObject.Find("Musicos").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundMusicos").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("Instrumentos").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundInstrumentos").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("Equipe").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundEquipe").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("Balao").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundBalao").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			StartCoroutine(Tutorial(13));
		}
		if(PlayerPrefs.GetInt("tutorial") == 8){
			GameObject.Find("Musicos").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundMusicos").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("Instrumentos").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundInstrumentos").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("Equipe").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundEquipe").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("Balao").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundBalao").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			StartCoroutine(Tutorial(14));
		}
		if(PlayerPrefs.GetInt("tutorial") == 9){
			GameObject.Find("Musicos").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundMusicos").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("Instrumentos").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundInstrumentos").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("Equipe").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundEquipe").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("Balao").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundBalao").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			StartCoroutine(Tutorial(142));
		}
		if(PlayerPrefs.GetInt("tutorial") == 11){
			// Steps 11 and 13 lock the two guitar-shop buttons. Only step 11 also locks GoToPlay
			// and opens prompt 15.
			GameObject.Find("LojaGuitas").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundGuitas").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("MinhasGuitas").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundMinhasGuitas").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("GoToPlay").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundGoToPlay").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			StartCoroutine(Tutorial(15));
		}
		if(PlayerPrefs.GetInt("tutorial") == 13){
			GameObject.Find("LojaGuitas").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundGuitas").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
			GameObject.Find("MinhasGuitas").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundMinhasGuitas").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1f);
		}
		if(PlayerPrefs.GetInt("tutorial") == 12){
			// Step 12 locks nothing and only shows the upgrade arrow (Tutorial 16).
			StartCoroutine(Tutorial(16));
		}
	}
	
	/// <summary>
	/// Buttons grow from zero scale with times rising by 0.1 s from 0.1 to 0.5, so they appear one
	/// after another.
	/// </summary>
	IEnumerator Carrega(){
		
		//carrega botões
		iTween.ScaleFrom(GameObject.Find("LojaGuitas"), iTween.Hash("scale",new Vector3(0f, 0f, 0f),"time",0.1f));
		iTween.ScaleFrom(GameObject.Find("MinhasGuitas"), iTween.Hash("scale",new Vector3(0f, 0f, 0f),"time",0.2f));
		iTween.ScaleFrom(GameObject.Find("Musicos"), iTween.Hash("scale",new Vector3(0f, 0f, 0f),"time",0.3f));
		iTween.ScaleFrom(GameObject.Find("Instrumentos"), iTween.Hash("scale",new Vector3(0f, 0f, 0f),"time",0.4f));
		iTween.ScaleFrom(GameObject.Find("Equipe"), iTween.Hash("scale",new Vector3(0f, 0f, 0f),"time",0.5f));
		
		// The 0.2 s wait lets the first buttons finish before the miniature loads; the rest keep
		// animating during the load.
		yield return new WaitForSeconds(0.2f);
		CarregaIntermediario();
		
	}
	
	/// <summary>
	/// Public wrapper that starts CarregaMiniatura as a coroutine on this component.
	/// </summary>
	public void CarregaIntermediario(){
		//carrega miniatura da guitarra com todos os adesivos e cores
		StartCoroutine(CarregaMiniatura());	
	}
	
	/// <summary>
	/// Does nothing unless at least one guitar is owned and guitarraEmUso is non-zero, so with no
	/// guitar the balloon, bars and later prompts never appear.
	/// </summary>
	public IEnumerator CarregaMiniatura(){
		//pega miniatura da guitarra que está em uso e carrega / aplica configurações
		if(PlayerPrefs.GetInt("quantidadeGuitarras") > 0 && PlayerPrefs.GetInt("guitarraEmUso") != 0){
			qualAtual = PlayerPrefs.GetString("nomeGuitarra" + PlayerPrefs.GetInt("guitarraEmUso"));
			// The prefab comes from Resources by name, so a stored name with no matching
			// "Guitarras/<name>PF" asset makes Load return null before the cast.
			guitarra = (GameObject)Instantiate(Resources.Load("Guitarras/"+qualAtual+"PF"));
			guitarra.name = qualAtual+"Miniatura";
			guitarra.transform.parent = GameObject.Find("GuitarraMiniatura").transform;
			// It is placed under GuitarraMiniatura at a fixed local offset, starts at zero scale
			// and is rotated 180° on Y and Z to face the menu camera.
			guitarra.transform.localPosition = new Vector3(-115f, -200f, -20f);
			guitarra.transform.localScale = new Vector3(0f, 0f, 0f);
			guitarra.transform.eulerAngles = new Vector3(0f, 180f, 180f);
			guita = guitarra.GetComponent<variaveisGuitarras>();
			GameObject.Find("UpgradeTxt").GetComponent<nomeGuitaUpgrade>().controle = 1;
			// tierGuita must be read here, before BarrasDePoder runs, because that coroutine picks
			// div from it.
			tierGuita = guita.tier;
			
			//layer nova
			guitarra.layer = LayerMask.NameToLayer("NGUI");
			
			//remove giro
			guitarra.GetComponent<giraGuitarras>().enabled = false;
			// The prefab's own spin script is turned off and replaced by giraMiniatura, added by
			// type name.
			guitarra.AddComponent("giraMiniatura");
			
			//configura cores, adesivos e garante que não vai preso na layer Guitarra
			foreach(Transform child in guitarra.transform){
				 // Only direct children are moved to the NGUI layer; deeper descendants keep their
				 // prefab layer.
				 child.gameObject.layer = LayerMask.NameToLayer("NGUI");
				 			
				 if(child.name == "base"){
					// The base is renamed first so the Find("baseMiniatura") calls below can reach
					// it by name.
					child.name = "baseMiniatura";
					
					//aplica cores e trava POST-order
					if(!guita.custom){
						if(PlayerPrefs.HasKey("corGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))){	
							// The stored string has its first five characters removed and is split
							// on commas. Only fields 0–2 are parsed, with the invariant culture so
							// a decimal point parses on any device locale, and alpha is forced to
							// 1.
							string[] cor = PlayerPrefs.GetString("corGuitarra"+PlayerPrefs.GetInt("guitarraEmUso")).Substring(5).Split(',');
							
							child.renderer.material.SetColor("_Color", new Color(float.Parse(cor[0], CultureInfo.InvariantCulture),float.Parse(cor[1], CultureInfo.InvariantCulture),float.Parse(cor[2], CultureInfo.InvariantCulture),1f));
							// corTemp is read back from the material, so the comparisons below see
							// the colour as Unity holds it.
							corTemp = child.renderer.material.color;
						}
						
						// Texture choice compares Color.ToString() text, which rounds each channel
						// to three decimals. A colour matches only if its rounded text equals one
						// of these strings exactly, otherwise the prefab's texture stays.
						if(corTemp.ToString() == "RGBA(0.984, 0.545, 0.004, 1.000)" || corTemp.ToString() == "RGBA(0.914, 0.529, 0.180, 1.000)"){
							GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/EpiphoneGibsonBaseSun") as Texture;
						}else if(corTemp.ToString() == "RGBA(0.761, 0.561, 0.161, 1.000)" || corTemp.ToString() == "RGBA(0.761, 0.565, 0.173, 1.000)"){
							GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/FenderJaguarJazzmasterBaseSun") as Texture;
						}else if(corTemp.ToString() == "RGBA(0.965, 0.624, 0.110, 1.000)"){
							GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSun") as Texture;
						}else if(corTemp.ToString() == "RGBA(0.063, 0.353, 0.647, 1.000)"){
							GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSunAzul") as Texture;
						}
					}
				 }
				 
				 if(child.name == "adesivo"){
					// Sticker handling: a stored sticker name loads "Adesivos/<name>" as the
					// texture. Without one the sticker mesh gets zero alpha and becomes invisible.
					child.name = "adesivoMiniatura";
					if(PlayerPrefs.HasKey("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))){	
						child.renderer.material.mainTexture = Resources.Load("Adesivos/" + PlayerPrefs.GetString("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))) as Texture;
					}else{
						child.renderer.material.SetColor("_Color", new Color(1f,1f,1f,0f));
					}
				 }
			}
			
			// Scale 1900 is the display size in the NGUI space. The 0.5 s wait matches the tween
			// so the balloon follows the guitar.
			iTween.ScaleTo(guitarra, iTween.Hash("scale",new Vector3(1900f, 1900f, 1900f),"time",0.5f));
			yield return new WaitForSeconds(0.5f);
			
			//animação balão
			iTween.ScaleTo(GameObject.Find("Balao"), iTween.Hash("scale",new Vector3(1f, 1f, 1f),"time",0.3f));
			// MoveFrom with islocal starts the balloon 310 units up and slides it back to its
			// scene position while it scales up.
			iTween.MoveFrom(GameObject.Find("Balao"), iTween.Hash("position",new Vector3(0f, 310f, 0f),"time",0.3f,"islocal",true));
			
			//zero
			GameObject.Find("BarraPrecisao").transform.localScale = new Vector3(1f, 12f, 1f);
			// The base bars are reset to width 1 before the stats panel opens, so each bar grows
			// from the same starting width.
			GameObject.Find("BarraFacilidade").transform.localScale = new Vector3(1f, 12f, 1f);
			GameObject.Find("BarraSom").transform.localScale = new Vector3(1f, 12f, 1f);
			GameObject.Find("BarraEstilo").transform.localScale = new Vector3(1f, 12f, 1f);
			yield return new WaitForSeconds(0.1f);
			// Started by name, so StopCoroutine("BarrasDePoder") can stop it.
			StartCoroutine("BarrasDePoder");
		}
	}
	
	//inicia cada barra / mostra barras na tela
	public IEnumerator BarrasDePoder(){
		
		//verifica qual o tier da guitarra e qual multiplicador será usado para mostrar o quanto que cada skill é beneficiada (ex: skill 6, tier 6, poder max 174 / 21 = 8.28 pq o poder max da skill 8.28x maior que a skill)
		switch(tierGuita){
		// The divisor rises with tier. A tier 3 guitar divides bonuses by 2.90, so a higher tier
		// shows a smaller bonus on top of its larger base stats.
		case 1:
			div = 1f;
			break;
		case 2:
	        div = 1.54f;
	        break;
		case 3:
	        div = 2.90f;
	        break;
		case 4:
	        div = 5.30f;
	        break;
		case 5:
	        div = 8.40f;
	        break;
		case 6:
	        div = 10.50f;
	        break;
	    }
		
		// The panel opens over 0.3 s before any bar grows.
		iTween.ScaleTo(GameObject.Find("PanelPoderes"), iTween.Hash("scale",new Vector3(1f, 1f, 1f),"time",0.3f));
		yield return new WaitForSeconds(0.3f);
		
		//mostra barra básica e extra
		iTween.ScaleTo(GameObject.Find("BarraEstilo"), iTween.Hash("scale",new Vector3(guita.estilo, 12f, 1f),"time",1.1f));
		// Each stat has a base bar set to the raw stat and an "Extra" bar behind it at stat +
		// bonus/div. The sticker bonus is used whole: estilo 4, poderAdesivos 10, tier 3 gives 4 +
		// 10/2.90 ≈ 7.45.
		iTween.ScaleTo(GameObject.Find("BarraEstiloExtra"), iTween.Hash("scale",new Vector3((guita.estilo + Mathf.Ceil(PlayerPrefs.GetInt("poderAdesivos" + PlayerPrefs.GetInt("guitarraEmUso")))/div), 12f, 1f),"time",2));
		
		iTween.ScaleTo(GameObject.Find("BarraSom"), iTween.Hash("scale",new Vector3(guita.som, 12f, 1f),"time",1.1f));
		// The other three bonuses are divided by 5 and rounded up first: som 4, poderCaptadores
		// 12, tier 3 gives 4 + ceil(2.4)/2.90 = 4 + 3/2.90 ≈ 5.03. The extra bars take 2 s against
		// 1.1 s for the base, so the bonus appears to trail the base bar.
		iTween.ScaleTo(GameObject.Find("BarraSomExtra"), iTween.Hash("scale",new Vector3((guita.som + Mathf.Ceil(PlayerPrefs.GetInt("poderCaptadores" + PlayerPrefs.GetInt("guitarraEmUso"))/5f)/div), 12f, 1f),"time",2));
		
		iTween.ScaleTo(GameObject.Find("BarraFacilidade"), iTween.Hash("scale",new Vector3(guita.facilidade, 12f, 1f),"time",1.1f));
		iTween.ScaleTo(GameObject.Find("BarraFacilidadeExtra"), iTween.Hash("scale",new Vector3((guita.facilidade + Mathf.Ceil(PlayerPrefs.GetInt("poderCordas" + PlayerPrefs.GetInt("guitarraEmUso"))/5f)/div), 12f, 1f),"time",2));
		
		iTween.ScaleTo(GameObject.Find("BarraPrecisao"), iTween.Hash("scale",new Vector3(guita.precisao, 12f, 1f),"time",1.1f));
		iTween.ScaleTo(GameObject.Find("BarraPrecisaoExtra"), iTween.Hash("scale",new Vector3((guita.precisao + Mathf.Ceil(PlayerPrefs.GetInt("poderPalhetas" + PlayerPrefs.GetInt("guitarraEmUso"))/5f)/div), 12f, 1f),"time",2));
		
		//popular o rate / review aqui
		if(PlayerPrefs.GetInt("cityShows") > 2 && GameObject.Find("ObjCarregaXML") && !PlayerPrefs.HasKey("fezReview")){
			GameObject objetoLingua = GameObject.Find("ObjCarregaXML");
			carregaXML xmlScript = objetoLingua.GetComponent<carregaXML>();
			// Title and message come from the loaded language XML by XPath, by string id
			// principal14 and principal15.
			string titulo = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='principal14']/text").InnerText;
			string mensagem = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='principal15']/text").InnerText;
			EtceteraAndroid.askForReview (7,48, 72, titulo, mensagem, false);
		}
		
		
		
		//mostra sugestão de upgrades que o cara tinha pego numa missão
		if(objPontos.derrotas == 2 && PlayerPrefs.GetInt("smallGigs") < 14 && PlayerPrefs.GetInt("smallGigs") >= 0){
			objPontos.derrotas = 0;
			abreSugestao();
		}
		
		//mostra sugestão da loja
		if(PlayerPrefs.GetInt("demoCD") == 3 && PlayerPrefs.GetInt("loja") == 0){
			abrePromptLoja();
		}
	}
	
	/// <summary>
	/// Destroys any existing suggestion first, so repeated calls leave a single instance once the
	/// frame ends.
	/// </summary>
	private void abreSugestao(){
		if(GameObject.Find("SugestaoUpgrades")){
			Destroy(GameObject.Find("SugestaoUpgrades"));
		}
		
		// Every prompt here is parented to Camera at z -300, in front of the menu. It starts at
		// scale 0.1 and pops to 1 with easeOutBack, which overshoots slightly.
		prompt = Instantiate(Resources.Load("UI/SugestaoUpgrades")) as GameObject;
		prompt.name = "SugestaoUpgrades";
		prompt.transform.parent = GameObject.Find("Camera").transform;
		prompt.transform.localPosition = new Vector3(0f,0f,-300f);
		prompt.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		
		iTween.ScaleTo(GameObject.Find("SugestaoUpgrades"), iTween.Hash("scale",new Vector3(1f, 1f, 1f),"time",0.5f,"easetype","easeOutBack"));
    }
		
    /// <summary>
    /// Same popup setup as abreSugestao, but the tween targets the new instance through prompt
    /// rather than by name.
    /// </summary>
    private void abrePromptLoja(){
		if(GameObject.Find("SugestaoLoja")){
			Destroy(GameObject.Find("SugestaoLoja"));
		}
		
		prompt = Instantiate(Resources.Load("UI/SugestaoLoja")) as GameObject;
		prompt.name = "SugestaoLoja";
		prompt.transform.parent = GameObject.Find("Camera").transform;
		prompt.transform.localPosition = new Vector3(0f,0f,-300f);
		prompt.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		
		iTween.ScaleTo(prompt, iTween.Hash("scale",new Vector3(1f, 1f, 1f),"time",0.5f,"easetype","easeOutBack"));
		
		//muda o botão da loja
		GameObject.Find("Inapp").transform.localPosition = new Vector3(250f, -53f, -400f);
		
		//liga e faz animação da seta inapp
    	GameObject.Find("SetaInapp").GetComponent<UISprite>().enabled = true;
		// pingPong makes the arrow bounce between its scene position and this target every 0.5 s
		// until the object is changed or destroyed.
		iTween.MoveTo(GameObject.Find("SetaInapp"),iTween.Hash("position",new Vector3(332f, -185f, -401f),"time",0.5f,"islocal",true,"loopType","pingPong"));
    }
	
	/// <summary>
	/// Builds the tutorial popup for ids 12, 14 and 15. The id is stored in
	/// objPontos.controleTutorial and also selects the localised text keys: id 14 reads
	/// "tutTitulo14" and "tutTexto14".
	/// </summary>
	public void PromptTutorial(int qualTutorial){
		if(GameObject.Find("PromptTutorial")){
			Destroy(GameObject.Find("PromptTutorial"));
		}
		
		switch (qualTutorial){
		case 12:
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
	        break;
		case 14:
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
			break;
		case 15:
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
	        break;
		}
		// controleTutorial is set before the prompt is configured, so it already holds this id
		// when the popup appears.
		objPontos.controleTutorial = qualTutorial;
			
		prompt.name = "PromptTutorial";
		prompt.transform.parent = GameObject.Find("Camera").transform;
		prompt.transform.localPosition = new Vector3(0f,0f,-300f);
		prompt.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		
		// Titulo and Frase must be direct children of the prompt, since FindChild does not search
		// deeper.
		prompt.transform.FindChild("Titulo").GetComponent<carregaTexto>().TextoDinamico("tutTitulo"+qualTutorial);
		prompt.transform.FindChild("Frase").GetComponent<carregaTexto>().TextoDinamico("tutTexto"+qualTutorial);
		
		iTween.ScaleTo(GameObject.Find("PromptTutorial"), iTween.Hash("scale",new Vector3(1f, 1f, 1f),"time",0.5f,"easetype","easeOutBack"));
		
		switch (qualTutorial){
		case 12:
	        // All three ids hide Retry by disabling its collider, background and label text, so
	        // the popup can only be closed through its other buttons.
	        prompt.transform.FindChild("Retry").collider.enabled = false;
			GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
			GameObject.Find("LabelRetry").GetComponent<UILabel>().text = "";
			break;
		case 14:
			prompt.transform.FindChild("Retry").collider.enabled = false;
			GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
			GameObject.Find("LabelRetry").GetComponent<UILabel>().text = "";
	        break;
		case 15:
			prompt.transform.FindChild("Retry").collider.enabled = false;
			GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
			GameObject.Find("LabelRetry").GetComponent<UILabel>().text = "";
	        break;
		}
	}
	
	/// <summary>
	/// Button entry point: unloads unused assets, then runs the same coroutine as the Start path.
	/// </summary>
	public void TutorialViaBotao(int qualTutorial){
		Resources.UnloadUnusedAssets();
		StartCoroutine(Tutorial(qualTutorial));
	}
	
	/// <summary>
	/// Ids 12, 14 and 15 wait 0.5 s and open a popup. Ids 13 and 142 show the bouncing play arrow,
	/// and 16 shows the upgrade arrow. Any other id does nothing.
	/// </summary>
	public IEnumerator Tutorial(int qualTutorial){		
		//inicializa tutoriais
		if(qualTutorial == 12){
			yield return new WaitForSeconds(0.5f);
			PromptTutorial(12);
		}
		if(qualTutorial == 13){
			GameObject.Find("SetaJogar").GetComponent<UISprite>().enabled = true;
			// Ids 13 and 142 move the same arrow to the same target; they come from tutorial steps
			// 5 and 9.
			iTween.MoveTo(GameObject.Find("SetaJogar"),iTween.Hash("position",new Vector3(277f, 235f, -100f),"time",0.5f,"islocal",true,"loopType","pingPong"));
		}
		if(qualTutorial == 14){
			yield return new WaitForSeconds(0.5f);
			PromptTutorial(14);
		}
		if(qualTutorial == 142){
			GameObject.Find("SetaJogar").GetComponent<UISprite>().enabled = true;
			iTween.MoveTo(GameObject.Find("SetaJogar"),iTween.Hash("position",new Vector3(277f, 235f, -100f),"time",0.5f,"islocal",true,"loopType","pingPong"));
		}
		if(qualTutorial == 15){
			yield return new WaitForSeconds(0.5f);
			PromptTutorial(15);
		}
		if(qualTutorial == 16){
			GameObject.Find("SetaUpgrade").GetComponent<UISprite>().enabled = true;
			iTween.MoveTo(GameObject.Find("SetaUpgrade"),iTween.Hash("position",new Vector3(0f, 267f, -100f),"time",0.5f,"islocal",true,"loopType","pingPong"));
		}
	}
	
}

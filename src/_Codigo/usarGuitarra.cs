/*
 * Button handler on a guitar prompt: the Use button makes a guitar the one in use, any other
 * button only closes the prompt. When a JaComprada object is present, the old miniature is
 * destroyed, guitarraEmUso is set to that guitar's position and CarregaMiniatura rebuilds the
 * miniature, copies the guitar's stored power values into somaPontos and starts Carrega. Carrega
 * waits half a second, picks a base texture from the applied color, scales the miniature up and
 * shows its name. Otherwise the slot comes from carregaMinhaBanda. Both paths close the prompt
 * with an iTween whose completion calls FechaPrompt.
 */
using UnityEngine;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;

public class usarGuitarra : MonoBehaviour {
	
	/// <summary>
	/// State shared between CarregaMiniatura and the Carrega coroutine it starts.
	/// </summary>
	private GameObject guitarra;
	private string qualAtual;
	private variaveisGuitarras guita;
	private Color corTemp;
	public somaPontos objPontos;
	
	void OnClick(){
		// Looked up on every click, before CarregaMiniatura writes to it.
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		// Behavior depends on the name of the clicked object; only Use changes the guitar.
		if(name == "Use"){
			//se ele ta usando alguma guitarra, destroi ela primeiro
			if(GameObject.Find("JaComprada")){
				// Must run before SetInt below: the name is built from the old guitarraEmUso, e.g.
				// slot 2 saved as Alpha gives AlphaMiniatura.
				Destroy(GameObject.Find(PlayerPrefs.GetString("nomeGuitarra" + PlayerPrefs.GetInt("guitarraEmUso").ToString())+"Miniatura"));
				// The new slot is the posicao stored on JaComprada's dadosGuitarra.
				PlayerPrefs.SetInt("guitarraEmUso", GameObject.Find("JaComprada").GetComponent<dadosGuitarra>().posicao);
				CarregaMiniatura();
			}else{
				// Without JaComprada, the slot comes from carregaMinhaBanda.qualUsar and that
				// script refreshes its buttons; no miniature is loaded here.
				PlayerPrefs.SetInt("guitarraEmUso", GameObject.Find("Main Camera").GetComponent<carregaMinhaBanda>().qualUsar);
				GameObject.Find("Main Camera").GetComponent<carregaMinhaBanda>().AlteraBotoes();
			}
			// The prompt shrinks over 0.5 s; iTween then calls FechaPrompt on this object.
			iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", .5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
		}else{
			iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", .5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
		}
	}
	
	void CarregaMiniatura(){	
		// Nothing is built without owned guitars or with slot 0.
		if(PlayerPrefs.GetInt("quantidadeGuitarras") > 0 && PlayerPrefs.GetInt("guitarraEmUso") != 0){		
			qualAtual = PlayerPrefs.GetString("nomeGuitarra" + PlayerPrefs.GetInt("guitarraEmUso"));
			//instancia e coloca pra cima
			guitarra = (GameObject)(Instantiate(Resources.Load("Guitarras/" + qualAtual + "PF")));
			guitarra.name = qualAtual + "Miniatura";
			guitarra.transform.parent = GameObject.Find("GuitarraMiniatura").transform;
			guitarra.transform.localPosition = new Vector3(0f, -107f, -20f);
			guitarra.transform.localScale = new Vector3(0f, 0f, 0f);
			guitarra.transform.eulerAngles = new Vector3(0f, 180f, 180);
			guita = guitarra.GetComponent<variaveisGuitarras>();
			
			guitarra.layer = LayerMask.NameToLayer("NGUI");
			guitarra.GetComponent<giraGuitarras>().enabled = false;
			guitarra.AddComponent("giraMiniatura");
			
			//acha base na loja correta
			foreach(Transform child in guitarra.transform){	
				child.gameObject.layer = LayerMask.NameToLayer("NGUI");

				if(child.name == "base"){
					child.name = "baseMiniatura";
					//COR
					if(!guita.custom){
						string[] cor = PlayerPrefs.GetString("corGuitarra"+PlayerPrefs.GetInt("guitarraEmUso")).Substring(5).Split(',');
						child.renderer.material.color = new Color(float.Parse(cor[0], CultureInfo.InvariantCulture), float.Parse(cor[1], CultureInfo.InvariantCulture), float.Parse(cor[2], CultureInfo.InvariantCulture), 1);
						corTemp = child.renderer.material.color;
					}				
				}
				if(child.name == "adesivo"){
					child.name = "adesivoMiniatura";
					if(PlayerPrefs.HasKey("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))){
						child.renderer.material.mainTexture = Resources.Load("Adesivos/" + PlayerPrefs.GetString("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))) as Texture;
					}else{
						child.renderer.material.SetColor("_Color", new Color(0, 0, 0, 0));
					}
				}
			}
			// Each value comes from a per-slot key and a missing key reads as 0; AtualizaPontos is
			// called once all five are in place.
			objPontos.pontosGuitarra = PlayerPrefs.GetInt("pontosGuitarra" + PlayerPrefs.GetInt("guitarraEmUso"));
			objPontos.pontosAdesivo = PlayerPrefs.GetInt("poderAdesivos" + PlayerPrefs.GetInt("guitarraEmUso"));
			objPontos.pontosCaptador = PlayerPrefs.GetInt("poderCaptadores" + PlayerPrefs.GetInt("guitarraEmUso"));
			objPontos.pontosPalheta = PlayerPrefs.GetInt("poderPalhetas" + PlayerPrefs.GetInt("guitarraEmUso"));
			objPontos.pontosCordas = PlayerPrefs.GetInt("poderCordas" + PlayerPrefs.GetInt("guitarraEmUso"));
			objPontos.AtualizaPontos();
			
			// Texture choice and scale-up are deferred to Carrega.
			StartCoroutine(Carrega());
		}
	}
	
	IEnumerator Carrega(){
		// Destroy takes effect at the end of the frame, so after this wait the old miniature's
		// baseMiniatura no longer competes with the new one in Find below.
		yield return new WaitForSeconds(.5f);
		
		//cor da base nao customizada
		if(!guita.custom){
			// Color.ToString text decides the texture; an unmatched color keeps the prefab
			// texture.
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

		// Grows the miniature from zero to 972 per axis over one second.
		iTween.ScaleTo(guitarra, iTween.Hash("scale", new Vector3(972, 972, 972), "time", 1));
		// Shows the nomeJogo from the new guitar's variaveisGuitarras.
		GameObject.Find("Guitarra").GetComponent<UILabel>().text = guitarra.GetComponent<variaveisGuitarras>().nomeJogo;
	}

	/// <summary>
	/// Called by iTween after the shrink; UnloadUnusedAssets runs after the prompt is destroyed so
	/// its assets can be released.
	/// </summary>
	void FechaPrompt(){
		DestroyImmediate(GameObject.Find("PromptPadrao"));
		// With exactly one guitar owned, VoltaLoja slides to a fixed local position over 0.4 s.
		if(PlayerPrefs.GetInt("quantidadeGuitarras") == 1){
			if(GameObject.Find("VoltaLoja")){
				iTween.MoveTo(GameObject.Find("VoltaLoja"), iTween.Hash("position", new Vector3(-297, 325, 9), "time", .4f, "islocal", true));
			}
		}
		Resources.UnloadUnusedAssets();
	}
}

/*
 * Polls purchase timers saved in PlayerPrefs and completes each delivery once its stored time has
 * passed. Start launches two endless coroutines: one walks the numbered guitars every 0.5 s, the
 * other checks the fixed instrument, musician and manager slots plus each guitar's pickup, string
 * and pick upgrades every 0.9 s. A finished delivery resets its timer key to "0", moves the bought
 * values into the in-use keys, copies points into the shared somaPontos component and then shows
 * either a guitar prompt inside PromptBox or a popup under AnchorCima. Timers are strings in the
 * "dd/MM/yyyy-HH:mm:ss" pattern compared against local DateTime.Now, and guitar keys are numbered
 * from 1 to quantidadeGuitarras.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using System;
using Prime31;

public class verificaEntregas : MonoBehaviour {
    /// <summary>
    /// Name of the guitar being delivered, set in VerificaGuitarras just before the prompt builders
    /// copy it into their NomeGuitarra label, so it must be assigned before either prompt method
    /// runs.
    /// </summary>
    string nomeGuita;
	/// <summary>
	/// Stays 0 until the guitar loop meets a guitar that is already delivered or delivers one.
	/// While it is 0, the next delivery gets the first-guitar prompt and becomes guitarraEmUso. It
	/// is not saved, so it starts at 0 again whenever this component is created.
	/// </summary>
	int verificaPrimeira;
	/// <summary>
	/// Shared score holder whose per-item point fields are overwritten as deliveries finish;
	/// assigned by name lookup in Start.
	/// </summary>
	public somaPontos objPontos;
    /// <summary>
    /// Display name of the upgrade type read from the XML in entregaUpgrade; if ObjCarregaXML is
    /// not found it keeps whatever the previous upgrade delivery left in it.
    /// </summary>
    private string nomeUpgrade;
	
	void Start(){
        StartCoroutine(VerificaOutros());
        StartCoroutine(VerificaGuitarras());
        // Both coroutines begin with a WaitForSeconds yield, so they return before touching
        // objPontos and this lookup runs before either of them needs it.
        objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
    }

    /// <summary>
    /// Every 0.5 s checks each guitar slot from 1 to quantidadeGuitarras. A slot whose
    /// entregaGuitarraN is 0 and whose tempoGuitarraN time has passed is marked delivered and
    /// announced, and its saved name is stored in nomeGuita for the prompt.
    /// </summary>
    IEnumerator VerificaGuitarras(){
		while(true){
			yield return new WaitForSeconds(0.5f);
			if(PlayerPrefs.GetInt("quantidadeGuitarras") > 0){
				// The count is read again on every pass, so guitars bought while the loop runs are
				// picked up without waiting for the next tick.
				for (int i = 1; i <= PlayerPrefs.GetInt("quantidadeGuitarras");i++){
					// entregaGuitarraN acts as a flag: 0 means the guitar is still pending and 1
					// means it was delivered.
					if(PlayerPrefs.GetInt("entregaGuitarra"+i) == 0){
						// ParseExact with a null provider uses the current culture and throws on
						// text that does not match the pattern, so tempoGuitarraN must hold a time
						// in that exact pattern while the guitar is pending.
						if(DateTime.ParseExact(PlayerPrefs.GetString("tempoGuitarra"+i),"dd/MM/yyyy-HH:mm:ss",null) < System.DateTime.Now){
							// The timer and flag are written before any UI work so that the next
							// 0.5 s tick sees this guitar as delivered and does not announce it
							// twice.
							PlayerPrefs.SetString("tempoGuitarra"+i, "0");
							PlayerPrefs.SetInt("entregaGuitarra"+i, 1);
							// Clears every child of PromptBox except its Sprite (PROMPT)
							// background, so the new delivery panel replaces whatever panel was
							// showing.
							if(GameObject.Find("PromptBox")){
								foreach(Transform child in GameObject.Find("PromptBox").transform){
									if(child.name != "Sprite (PROMPT)"){
										Destroy(child.gameObject);
									}
								}
							}
							nomeGuita = PlayerPrefs.GetString("nomeJogoGuitarra"+i);
							// The first guitar delivered while no earlier guitar is marked
							// delivered is also made the guitar in use. It gets its own prompt,
							// and the flag switch sends later deliveries to the normal prompt.
							if(verificaPrimeira == 0){
								PlayerPrefs.SetInt("guitarraEmUso",i);
								entregaPrimeiraGuitarra(i);
								verificaPrimeira = 1;
							}
							else {
                                entregaGuitarra(i);
							}	
						}
					}
					else
					{
						// Reaching a guitar that is already delivered means the player owns one.
						// For example, if guitar 1 has flag 1 and guitar 2 comes due, guitar 2
						// goes through entregaGuitarra.
						verificaPrimeira = 1;
					}
				}
			}
		}
	}

    /// <summary>
    /// Every 0.9 s runs the same check on each named slot (pedais, baixos, amplificadores,
    /// baterias, vocais, baixistas, bateristas, roadies, produtores, empresarios). It then runs a
    /// similar check on the per-guitar captadores, cordas and palhetas upgrades.
    /// </summary>
    IEnumerator VerificaOutros()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.9f);
            //Instrumentos
            if (PlayerPrefs.HasKey("pedaisTempo"))
            {
                // A timer of "0" means nothing is pending, and because && short-circuits, "0"
                // never reaches ParseExact.
                if ((PlayerPrefs.GetString("pedaisTempo") != "0") && DateTime.ParseExact(PlayerPrefs.GetString("pedaisTempo"), "dd/MM/yyyy-HH:mm:ss", null) < System.DateTime.Now && PlayerPrefs.GetString("pedaisComprado") != null)
                {
                    // Resetting the timer first stops the 0.9 s loop from completing this purchase
                    // again on its next tick.
                    PlayerPrefs.SetString("pedaisTempo", "0");
                    // The NomeComprado key is copied but not cleared, so entregaOutro below can
                    // still read the bought item's name from it.
                    PlayerPrefs.SetString("pedaisEmUso", PlayerPrefs.GetString("pedaisComprado"));
                    PlayerPrefs.SetString("pedaisNome", PlayerPrefs.GetString("pedaisNomeComprado"));
                    PlayerPrefs.SetString("pedaisComprado", null);
                    // The points field is set before entregaOutro, whose call to AtualizaPontos
                    // then works with the new value.
                    objPontos.pontosPedal = PlayerPrefs.GetInt("pedaisPontosTemporario");
                    PlayerPrefs.SetInt("pedaisPontos", PlayerPrefs.GetInt("pedaisPontosTemporario"));
                    entregaOutro(PlayerPrefs.GetString("pedaisNomeComprado"), "Instrumentos");
                }
            }

            // Same steps for the bass slot, refreshed through the Instrumentos store.
            if (PlayerPrefs.HasKey("baixosTempo"))
            {
                if ((PlayerPrefs.GetString("baixosTempo") != "0") && DateTime.ParseExact(PlayerPrefs.GetString("baixosTempo"), "dd/MM/yyyy-HH:mm:ss", null) < System.DateTime.Now && PlayerPrefs.GetString("baixosComprado") != null)
                {
                    PlayerPrefs.SetString("baixosTempo", "0");
                    PlayerPrefs.SetString("baixosEmUso", PlayerPrefs.GetString("baixosComprado"));
                    PlayerPrefs.SetString("baixosNome", PlayerPrefs.GetString("baixosNomeComprado"));
                    PlayerPrefs.SetString("baixosComprado", null);
                    objPontos.pontosBaixo = PlayerPrefs.GetInt("baixosPontosTemporario");
                    PlayerPrefs.SetInt("baixosPontos", PlayerPrefs.GetInt("baixosPontosTemporario"));
                    entregaOutro(PlayerPrefs.GetString("baixosNomeComprado"), "Instrumentos");
                }
            }
            // Same steps for the amplifier slot.
            if (PlayerPrefs.HasKey("amplificadoresTempo"))
            {
                if ((PlayerPrefs.GetString("amplificadoresTempo") != "0") && DateTime.ParseExact(PlayerPrefs.GetString("amplificadoresTempo"), "dd/MM/yyyy-HH:mm:ss", null) < System.DateTime.Now && PlayerPrefs.GetString("amplificadoresComprado") != null)
                {
                    PlayerPrefs.SetString("amplificadoresTempo", "0");
                    PlayerPrefs.SetString("amplificadoresEmUso", PlayerPrefs.GetString("amplificadoresComprado"));
                    PlayerPrefs.SetString("amplificadoresNome", PlayerPrefs.GetString("amplificadoresNomeComprado"));
                    PlayerPrefs.SetString("amplificadoresComprado", null);
                    objPontos.pontosAmplificador = PlayerPrefs.GetInt("amplificadoresPontosTemporario");
                    PlayerPrefs.SetInt("amplificadoresPontos", PlayerPrefs.GetInt("amplificadoresPontosTemporario"));
                    entregaOutro(PlayerPrefs.GetString("amplificadoresNomeComprado"), "Instrumentos");
                }
            }
            // Same steps for the drum slot, the last of the Instrumentos group.
            if (PlayerPrefs.HasKey("bateriasTempo"))
            {
                if ((PlayerPrefs.GetString("bateriasTempo") != "0") && DateTime.ParseExact(PlayerPrefs.GetString("bateriasTempo"), "dd/MM/yyyy-HH:mm:ss", null) < System.DateTime.Now && PlayerPrefs.GetString("bateriasComprado") != null)
                {
                    PlayerPrefs.SetString("bateriasTempo", "0");
                    PlayerPrefs.SetString("bateriasEmUso", PlayerPrefs.GetString("bateriasComprado"));
                    PlayerPrefs.SetString("bateriasNome", PlayerPrefs.GetString("bateriasNomeComprado"));
                    PlayerPrefs.SetString("bateriasComprado", null);
                    objPontos.pontosBateria = PlayerPrefs.GetInt("bateriasPontosTemporario");
                    PlayerPrefs.SetInt("bateriasPontos", PlayerPrefs.GetInt("bateriasPontosTemporario"));
                    entregaOutro(PlayerPrefs.GetString("bateriasNomeComprado"), "Instrumentos");
                }
            }
            //Area Musicos
            if (PlayerPrefs.HasKey("vocaisTempo"))
            {
                // Same steps for the vocal slot. This slot and the two after it are reported with
                // the Musicos store type, which also changes the popup text.
                if ((PlayerPrefs.GetString("vocaisTempo") != "0") && DateTime.ParseExact(PlayerPrefs.GetString("vocaisTempo"), "dd/MM/yyyy-HH:mm:ss", null) < System.DateTime.Now && PlayerPrefs.GetString("vocaisComprado") != null)
                {
                    PlayerPrefs.SetString("vocaisTempo", "0");
                    PlayerPrefs.SetString("vocaisEmUso", PlayerPrefs.GetString("vocaisComprado"));
                    PlayerPrefs.SetString("vocaisNome", PlayerPrefs.GetString("vocaisNomeComprado"));
                    PlayerPrefs.SetString("vocaisComprado", null);
                    objPontos.pontosVocal = PlayerPrefs.GetInt("vocaisPontosTemporario");
                    PlayerPrefs.SetInt("vocaisPontos", PlayerPrefs.GetInt("vocaisPontosTemporario"));
                    entregaOutro(PlayerPrefs.GetString("vocaisNomeComprado"), "Musicos");
                }

            }

            if (PlayerPrefs.HasKey("baixistasTempo"))
            {
                // Same steps for the bassist slot under Musicos.
                if ((PlayerPrefs.GetString("baixistasTempo") != "0") && DateTime.ParseExact(PlayerPrefs.GetString("baixistasTempo"), "dd/MM/yyyy-HH:mm:ss", null) < System.DateTime.Now && PlayerPrefs.GetString("baixistasComprado") != null)
                {
                    PlayerPrefs.SetString("baixistasTempo", "0");
                    PlayerPrefs.SetString("baixistasEmUso", PlayerPrefs.GetString("baixistasComprado"));
                    PlayerPrefs.SetString("baixistasNome", PlayerPrefs.GetString("baixistasNomeComprado"));
                    PlayerPrefs.SetString("baixistasComprado", null);
                    objPontos.pontosBaixista = PlayerPrefs.GetInt("baixistasPontosTemporario");
                    PlayerPrefs.SetInt("baixistasPontos", PlayerPrefs.GetInt("baixistasPontosTemporario"));
                    entregaOutro(PlayerPrefs.GetString("baixistasNomeComprado"), "Musicos");
                }

            }

            if (PlayerPrefs.HasKey("bateristasTempo"))
            {
                // Same steps for the drummer slot under Musicos.
                if ((PlayerPrefs.GetString("bateristasTempo") != "0") && DateTime.ParseExact(PlayerPrefs.GetString("bateristasTempo"), "dd/MM/yyyy-HH:mm:ss", null) < System.DateTime.Now && PlayerPrefs.GetString("bateristasComprado") != null)
                {
                    PlayerPrefs.SetString("bateristasTempo", "0");
                    PlayerPrefs.SetString("bateristasEmUso", PlayerPrefs.GetString("bateristasComprado"));
                    PlayerPrefs.SetString("bateristasNome", PlayerPrefs.GetString("bateristasNomeComprado"));
                    PlayerPrefs.SetString("bateristasComprado", null);
                    objPontos.pontosBaterista = PlayerPrefs.GetInt("bateristasPontosTemporario");
                    PlayerPrefs.SetInt("bateristasPontos", PlayerPrefs.GetInt("bateristasPontosTemporario"));
                    entregaOutro(PlayerPrefs.GetString("bateristasNomeComprado"), "Musicos");
                }
            }
            if (PlayerPrefs.HasKey("roadiesTempo"))
            {
                // Same steps for the roadie slot, reported with the Managers store type.
                if ((PlayerPrefs.GetString("roadiesTempo") != "0") && DateTime.ParseExact(PlayerPrefs.GetString("roadiesTempo"), "dd/MM/yyyy-HH:mm:ss", null) < System.DateTime.Now && PlayerPrefs.GetString("roadiessComprado") != null)
                {
                    PlayerPrefs.SetString("roadiesTempo", "0");
                    PlayerPrefs.SetString("roadiesEmUso", PlayerPrefs.GetString("roadiesComprado"));
                    PlayerPrefs.SetString("roadiesNome", PlayerPrefs.GetString("roadiesNomeComprado"));
                    PlayerPrefs.SetString("roadiesComprado", null);
                    objPontos.pontosRoadie = PlayerPrefs.GetInt("roadiesPontosTemporario");
                    PlayerPrefs.SetInt("roadiesPontos", PlayerPrefs.GetInt("roadiesPontosTemporario"));
                    entregaOutro(PlayerPrefs.GetString("roadiesNomeComprado"), "Managers");
                }

            }

            if (PlayerPrefs.HasKey("produtoresTempo"))
            {
                // Same steps for the producer slot under Managers.
                if ((PlayerPrefs.GetString("produtoresTempo") != "0") && DateTime.ParseExact(PlayerPrefs.GetString("produtoresTempo"), "dd/MM/yyyy-HH:mm:ss", null) < System.DateTime.Now && PlayerPrefs.GetString("produtoresComprado") != null)
                {
                    PlayerPrefs.SetString("produtoresTempo", "0");
                    PlayerPrefs.SetString("produtoresEmUso", PlayerPrefs.GetString("produtoresComprado"));
                    PlayerPrefs.SetString("produtoresNome", PlayerPrefs.GetString("produtoresNomeComprado"));
                    PlayerPrefs.SetString("produtoresComprado", null);
                    objPontos.pontosProdutor = PlayerPrefs.GetInt("produtoresPontosTemporario");
                    PlayerPrefs.SetInt("produtoresPontos", PlayerPrefs.GetInt("produtoresPontosTemporario"));
                    entregaOutro(PlayerPrefs.GetString("produtoresNomeComprado"), "Managers");
                }
            }

            if (PlayerPrefs.HasKey("empresariosTempo"))
            {
                // Same steps for the manager slot under Managers.
                if ((PlayerPrefs.GetString("empresariosTempo") != "0") && DateTime.ParseExact(PlayerPrefs.GetString("empresariosTempo"), "dd/MM/yyyy-HH:mm:ss", null) < System.DateTime.Now && PlayerPrefs.GetString("empresariosComprado") != null)
                {
                    PlayerPrefs.SetString("empresariosTempo", "0");
                    PlayerPrefs.SetString("empresariosEmUso", PlayerPrefs.GetString("empresariosComprado"));
                    PlayerPrefs.SetString("empresariosNome", PlayerPrefs.GetString("empresariosNomeComprado"));
                    PlayerPrefs.SetString("empresariosComprado", null);
                    objPontos.pontosEmpresario = PlayerPrefs.GetInt("empresariosPontosTemporario");
                    PlayerPrefs.SetInt("empresariosPontos", PlayerPrefs.GetInt("empresariosPontosTemporario"));
                    entregaOutro(PlayerPrefs.GetString("empresariosNomeComprado"), "Managers");
                }
            }

            // Read once per tick, unlike the guitar loop. Each guitar's upgrade keys carry its
            // index, so for i = 2 the keys are "captadores2Tempo", "captadores2Comprado" and
            // "poderCaptadores2Comprado".
            int qtdGuitas = PlayerPrefs.GetInt("quantidadeGuitarras");
            for (int i = 1; i <= qtdGuitas;i++){

                if (PlayerPrefs.HasKey("captadores"+i+"Tempo"))
                {
                    if ((PlayerPrefs.GetString("captadores"+i+"Tempo") != "0") && DateTime.ParseExact(PlayerPrefs.GetString("captadores"+i+"Tempo"), "dd/MM/yyyy-HH:mm:ss", null) < System.DateTime.Now && PlayerPrefs.GetString("captadores"+i+"Comprado") != null)
                    {
                        PlayerPrefs.SetString("captadores"+i+"Tempo", "0");
                        // The bought level goes into captadoresN and the bought power into
                        // poderCaptadoresN, and together these make up the guitar's current pickup
                        // state.
                        PlayerPrefs.SetInt("captadores"+i, PlayerPrefs.GetInt("captadores"+i+"Comprado"));
                        PlayerPrefs.SetInt("poderCaptadores"+i, PlayerPrefs.GetInt("poderCaptadores"+i+"Comprado"));
                        PlayerPrefs.SetString("captadores"+i+"Comprado", null);
                        // Only the guitar in use feeds the live score, so an upgrade finishing on
                        // another guitar is saved but leaves objPontos unchanged.
                        if (i == PlayerPrefs.GetInt("guitarraEmUso"))
                            objPontos.pontosCaptador = PlayerPrefs.GetInt("poderCaptadores"+i+"Comprado");
                        // The level is passed as text so entregaUpgrade can compare it with "6".
                        // The 2 selects the "upgrades2" name entry in the XML, and strings and
                        // picks use 3 and 4.
                        entregaUpgrade(PlayerPrefs.GetInt("captadores"+i).ToString(),2,i);
                    }
                }

                if (PlayerPrefs.HasKey("cordas"+i+"Tempo"))
                {

                    if ((PlayerPrefs.GetString("cordas"+i+"Tempo") != "0") && DateTime.ParseExact(PlayerPrefs.GetString("cordas"+i+"Tempo"), "dd/MM/yyyy-HH:mm:ss", null) < System.DateTime.Now && PlayerPrefs.GetString("cordas"+i+"Comprado") != null)
                    {
                        PlayerPrefs.SetString("cordas"+i+"Tempo", "0");
                        PlayerPrefs.SetInt("cordas"+i, PlayerPrefs.GetInt("cordas"+i+"Comprado"));
                        PlayerPrefs.SetInt("poderCordas"+i, PlayerPrefs.GetInt("poderCordas"+i+"Comprado"));
                        PlayerPrefs.SetString("cordas"+i+"Comprado", null);
                        if (i == PlayerPrefs.GetInt("guitarraEmUso"))
                            objPontos.pontosCordas = PlayerPrefs.GetInt("poderCordas"+i+"Comprado");
                        // Same delivery for strings, using type 3 in the XML lookup.
                        entregaUpgrade(PlayerPrefs.GetInt("cordas"+i).ToString(),3,i);
                    }
                
                }

                if (PlayerPrefs.HasKey("palhetas"+i+"Tempo"))
                {
                    if ((PlayerPrefs.GetString("palhetas"+i+"Tempo") != "0") && DateTime.ParseExact(PlayerPrefs.GetString("palhetas"+i+"Tempo"), "dd/MM/yyyy-HH:mm:ss", null) < System.DateTime.Now && PlayerPrefs.GetString("palhetas"+i+"Comprado") != null)
                    {
                        PlayerPrefs.SetString("palhetas"+i+"Tempo", "0");
                        PlayerPrefs.SetInt("palhetas"+i, PlayerPrefs.GetInt("palhetas"+i+"Comprado"));
                        PlayerPrefs.SetInt("poderPalhetas"+i, PlayerPrefs.GetInt("poderPalhetas"+i+"Comprado"));
                        PlayerPrefs.SetString("palhetas"+i+"Comprado", null);
                        if (i == PlayerPrefs.GetInt("guitarraEmUso"))
                            objPontos.pontosPalheta = PlayerPrefs.GetInt("poderPalhetas"+i+"Comprado");
                        // Same delivery for picks, using type 4.
                        entregaUpgrade(PlayerPrefs.GetInt("palhetas"+i).ToString(),4,i);
                    }
                }

            }
        }
    }
	
	/// <summary>
	/// Creates the PromptPadrao container once under Camera, placed at z -300 with unit scale, and
	/// fills PromptBox with the delivery panel. PromptBox is then shrunk to zero and tweened back
	/// to full size.
	/// </summary>
	void entregaGuitarra(int qualGuitarra){
		if(!GameObject.Find("PromptPadrao")){
			GameObject PromptPadrao = (GameObject)Instantiate(Resources.Load("UI/PromptPadrao"));
			PromptPadrao.name = "PromptPadrao";
			PromptPadrao.transform.parent = GameObject.Find("Camera").transform;
			PromptPadrao.transform.localPosition = new Vector3(0,0,-300);
			PromptPadrao.transform.localScale = new Vector3(1,1,1);
		}
		carregaPrompt(qualGuitarra);
		// PromptBox is found by name and set to scale 0 just before the tween, so the pop-in
		// always starts fully collapsed, even if the box was already visible.
		GameObject.Find("PromptBox").transform.localScale = new Vector3(0,0,0);
		// iTween grows PromptBox to scale 1 over 0.5 s, and easeOutBack overshoots a little before
		// settling.
		iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale",new Vector3(1,1,1), "time",0.5f, "easetype","easeOutBack"));
	}
	
	/// <summary>
	/// Creates the EntregaGuitarra panel as a child of PromptBox and names it after its prefab. It
	/// then searches its direct children by name to fill in the guitar name and the guitar index.
	/// </summary>
	void carregaPrompt(int qualGuitarra){
		GameObject prefabEntrega = (GameObject)Resources.Load("UI/EntregaGuitarra");
		GameObject entrega = (GameObject)Instantiate(prefabEntrega);
		entrega.transform.parent = GameObject.Find("PromptBox").transform;
		entrega.name = prefabEntrega.name;
		entrega.transform.localPosition = new Vector3(0,0,0);
		entrega.transform.localScale = new Vector3(1,1,1);
		foreach (Transform child in entrega.transform) {
			if(child.name == "NomeGuitarra"){
				child.GetComponent<UILabel>().text = nomeGuita;

			}
			if(child.name == "Use"){
				// The Use button's usaGuitarra component gets the 1-based guitar index, so
				// pressing it acts on the guitar just delivered.
				child.GetComponent<usaGuitarra>().qualGuitaUsar = qualGuitarra;
			}
		}
	}
	
	/// <summary>
	/// Works like entregaGuitarra but fills PromptBox through carregaPrimeiroPrompt, which uses the
	/// first-guitar panel.
	/// </summary>
	void entregaPrimeiraGuitarra(int qualGuitarra){
		if(!GameObject.Find("PromptPadrao")){
			GameObject PromptPadrao = (GameObject)Instantiate(Resources.Load("UI/PromptPadrao"));
			PromptPadrao.name = "PromptPadrao";
			PromptPadrao.transform.parent = GameObject.Find("Camera").transform;
			PromptPadrao.transform.localPosition = new Vector3(0,0,-300);
			PromptPadrao.transform.localScale = new Vector3(1,1,1);
		}
		carregaPrimeiroPrompt(qualGuitarra);
		GameObject.Find("PromptBox").transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale",new Vector3(1,1,1), "time",0.5f, "easetype","easeOutBack"));
	}
	
	/// <summary>
	/// Same as carregaPrompt but builds the EntregaPrimeiraGuitarra prefab. It needs the same
	/// NomeGuitarra and Use children to be filled in.
	/// </summary>
	void carregaPrimeiroPrompt(int qualGuitarra){
		GameObject prefabEntrega = (GameObject)Resources.Load("UI/EntregaPrimeiraGuitarra");
		GameObject entrega = (GameObject)Instantiate(prefabEntrega);
		entrega.transform.parent = GameObject.Find("PromptBox").transform;
		entrega.name = prefabEntrega.name;
		entrega.transform.localPosition = new Vector3(0,0,0);
		entrega.transform.localScale = new Vector3(1,1,1);
		foreach (Transform child in entrega.transform) {
			if(child.name == "NomeGuitarra"){
				child.GetComponent<UILabel>().text = nomeGuita;

			}
			if(child.name == "Use"){
				child.GetComponent<usaGuitarra>().qualGuitaUsar = qualGuitarra;
			}
		}
	}

    /// <summary>
    /// Shows a delivery popup for a non-guitar item and refreshes the open store screen that
    /// matches tipoLoja, if that screen's component is on Main Camera. It then asks objPontos to
    /// recalculate.
    /// </summary>
    void entregaOutro(string nome, string tipoLoja)
    {
        GameObject popUpEntrega = (GameObject)Instantiate(Resources.Load("UI/PopUpEntrega"));
        // The name suffix and posicao both come from the number of objects tagged Popups found at
        // that moment, counted once on each line.
        popUpEntrega.name = "PopUpEntrega" + GameObject.FindGameObjectsWithTag("Popups").Length;
        popUpEntrega.GetComponent<popupEntrega>().posicao = GameObject.FindGameObjectsWithTag("Popups").Length;
        popUpEntrega.transform.parent = GameObject.Find("AnchorCima").transform;
        // The popup starts 200 units up and at z -300 under AnchorCima.
        popUpEntrega.transform.localPosition = new Vector3(0, 200, -300);
        popUpEntrega.transform.localScale = new Vector3(1, 1, 1);

        // The item name is written into the NomeItem child found among the popup's direct
        // children.
        popUpEntrega.transform.FindChild("NomeItem").GetComponent<UILabel>().text = nome;

        // Each store branch checks that its component is present first, because Main Camera
        // carries only the screen that is currently open.
        if(tipoLoja == "Instrumentos")
            if (GameObject.Find("Main Camera").GetComponent<tempoInstrumentos>())
                GameObject.Find("Main Camera").GetComponent<tempoInstrumentos>().AtualizaCompras();

        if (tipoLoja == "Musicos")
        {
            if (GameObject.Find("Main Camera").GetComponent<tempoMusicos>())
                GameObject.Find("Main Camera").GetComponent<tempoMusicos>().AtualizaCompras();

            // Musicos and Managers popups also set their Label text from the prompt13 key through
            // carregaTexto, while Instrumentos popups keep the prefab's text.
            popUpEntrega.transform.FindChild("Label").GetComponent<carregaTexto>().TextoDinamico("prompt13");
        }
        if (tipoLoja == "Managers")
        {
            if (GameObject.Find("Main Camera").GetComponent<tempoManagers>())
                GameObject.Find("Main Camera").GetComponent<tempoManagers>().AtualizaCompras();

            popUpEntrega.transform.FindChild("Label").GetComponent<carregaTexto>().TextoDinamico("prompt13");
        }

        // Runs after the caller has stored the new points in objPontos, so the recalculation uses
        // them.
        objPontos.AtualizaPontos();
    }

	/// <summary>
	/// Announces a finished guitar upgrade. nome is the new level as text, tipoLoja selects the XML
	/// name entry and guitarra is the 1-based guitar index. A level of "6" also counts toward an
	/// achievement.
	/// </summary>
	void entregaUpgrade(string nome, int tipoLoja, int guitarra){
		
		if(GameObject.Find("ObjCarregaXML")){
			GameObject ObjCarregaXML = GameObject.Find("ObjCarregaXML");
			carregaXML dbInfo = ObjCarregaXML.GetComponent<carregaXML>();
			
            // The XPath selects the text of the string element whose id is "upgrades" plus the
            // type number; for example, type 3 reads id 'upgrades3'.
            nomeUpgrade = dbInfo.xmldoc.SelectSingleNode("rockLife/telas/string[@id='upgrades" + tipoLoja + "']/text").InnerText;

        }

        // Only level "6" upgrades increase totalUpgradesN, so the counter tracks how many upgrade
        // types on this guitar reached that level.
        if (nome == "6")
        {
            if (PlayerPrefs.HasKey("totalUpgrades" + guitarra.ToString()))
            {
                PlayerPrefs.SetInt("totalUpgrades" + guitarra.ToString(), PlayerPrefs.GetInt("totalUpgrades" + guitarra.ToString()) + 1);
            }
            else
            {
                PlayerPrefs.SetInt("totalUpgrades" + guitarra.ToString(), 1);
            }

            // Unlocks the achievement when this guitar's third level-6 upgrade arrives, the guitar
            // has an adesivoGuitarra key and rl12 is not yet set. rl12 and contagemAchievs are
            // updated even when the player is not signed in, so this branch runs at most once.
            if(PlayerPrefs.GetInt("totalUpgrades" + guitarra.ToString()) == 3 && PlayerPrefs.HasKey("adesivoGuitarra" + guitarra.ToString()) && !PlayerPrefs.HasKey("rl12"))
            {
                if (PlayGameServices.isSignedIn())
                    PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER", true);
                PlayerPrefs.SetInt("rl12", 1);
                PlayerPrefs.SetInt("contagemAchievs", PlayerPrefs.GetInt("contagemAchievs") + 1);
            }

        }

        GameObject popUpEntrega = (GameObject)Instantiate(Resources.Load("UI/PopUpEntrega"));
        popUpEntrega.name = "PopUpEntrega" + GameObject.FindGameObjectsWithTag("Popups").Length;
        popUpEntrega.GetComponent<popupEntrega>().posicao = GameObject.FindGameObjectsWithTag("Popups").Length;
        popUpEntrega.transform.parent = GameObject.Find("AnchorCima").transform;
        popUpEntrega.transform.localPosition = new Vector3(0, 200, -300);
        popUpEntrega.transform.localScale = new Vector3(1, 1, 1);

        // Builds the label as guitar name, " - ", upgrade name, " level " and the level, for
        // example "Name - Strings level 6".
        popUpEntrega.transform.FindChild("NomeItem").GetComponent<UILabel>().text = PlayerPrefs.GetString("nomeJogoGuitarra"+guitarra) + " - "+ nomeUpgrade + " level " + nome;
        // Only an upgrade on the guitar in use refreshes the upgrade screen, the power bars and
        // the score, which matches the objPontos update in VerificaOutros.
        if (guitarra == PlayerPrefs.GetInt("guitarraEmUso"))
        {
            if (GameObject.Find("Main Camera").GetComponent<tempoUpgrades>())
                GameObject.Find("Main Camera").GetComponent<tempoUpgrades>().AtualizaCompras();
            if (GameObject.Find("Main Camera").GetComponent<miniaturaMedia>())
                GameObject.Find("Main Camera").GetComponent<miniaturaMedia>().StartCoroutine("BarrasDePoder");
            objPontos.AtualizaPontos();
        }
    }
}

/*
 * Runs the defeat results screen. Start restarts the theme music, settles the losing run's rewards
 * into PlayerPrefs and CryptoPlayerPrefs, and fills the labels and stage icon. It posts the new
 * fan total online and builds a miniature of the equipped guitar. Multiplayer, detected by an
 * ObjMP object, pays no money and takes fans away; other modes pay a capped share of money and add
 * fans. The mostraPontos coroutine then optionally shows a story panel, swaps panels and sets
 * controle, after which Update counts the money and fan labels toward their targets each frame.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;

public class telaPerdeu : MonoBehaviour
{
    public somaPontos objPontos;
    /// <summary>
    /// Hit rate as a whole-number percent, rounded up; it drives the objective star (above 85) and
    /// the upgrade prompt check (above 90).
    /// </summary>
    private float porcentagem;
    private GameObject guitarra;
    private string qualAtual;
    private Color corTemp;
    private variaveisGuitarras guita;
    /// <summary>
    /// Holds a copy of objPontos.specialretry, taken in Start before that flag is cleared, so
    /// mostraPontos and AbrePrompt can still see that a special retry was used.
    /// </summary>
    private int specialTEMP;
    /// <summary>
    /// Stays 0 until mostraPontos sets it to 1, which starts the per-frame counting in Update.
    /// </summary>
    private int controle;
    /// <summary>
    /// Target money total the Total label counts up to; in multiplayer it equals the stored money,
    /// so nothing counts.
    /// </summary>
    private int dinheiroTotal;
    private int dinheiroStats;
    /// <summary>
    /// Money value currently shown on the Total label; it starts at the stored money from before
    /// this run's payout.
    /// </summary>
    private int contagem;
    /// <summary>
    /// Target fan total; in multiplayer it can be below zero even though the stored value is
    /// clamped to 0.
    /// </summary>
    private int fansTotal;
    /// <summary>
    /// Fan value currently shown, starting from the stored fans before this run.
    /// </summary>
    private int contagemFans;
    public variaveisMPNovo oponente;
    private AudioClip audioClip;
    private carregaXML xmlScript;
    /// <summary>
    /// Story number (1 to 5) for stages that have a story panel, or 0 when there is none, which
    /// skips AbreHistoria.
    /// </summary>
    private int qualHistoria;
    private int qualFaseHistoria;
    /// <summary>
    /// Money cap per tier. It stays 0 when the tier is not 1 to 5, so any positive payout is then
    /// cut to 0.
    /// </summary>
    private int limite;

    void Start(){
	
		// Releases unreferenced assets and forces a garbage collection before this screen loads
		// its own resources.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		AudioSource audios = GameObject.Find("ObjMusica").GetComponent<AudioSource>();
		audios.clip = (AudioClip)Resources.Load("Audio/Tema1");
		audios.audio.Play();
		// Fades the music source to half volume over one second.
		iTween.AudioTo(GameObject.Find("ObjMusica"), iTween.Hash("audiosource", audios, "volume", 0.5f, "time", 1));
		
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		objPontos.mostraAds = 1;
       
        GameObject.Find("CorNivel").GetComponent<UISprite>().color = objPontos.corFase;
        GameObject.Find("LinhaPT").GetComponent<UISprite>().color = new Color(0.0f, 1f, 1f, 1f);
		
        // Multiplayer branch: hides the retry, special retry and help buttons and charges a fan
        // penalty instead of paying out.
        if (GameObject.Find("ObjMP"))
        {
            GameObject.Find("Retry").collider.enabled = false;
            GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
            GameObject.Find("LabelRetry").GetComponent<UILabel>().text = "";

            GameObject.Find("SpecialRetry").collider.enabled = false;
            GameObject.Find("BackgroundSpecialRetry").GetComponent<UISlicedSprite>().enabled = false;
            GameObject.Find("DestaqueSR").GetComponent<UISprite>().enabled = false;
            GameObject.Find("LabelSpecialRetry").GetComponent<UILabel>().text = "";

            GameObject.Find("ProHelp").collider.enabled = false;
            GameObject.Find("BackgroundProHelp").GetComponent<UISlicedSprite>().enabled = false;
            GameObject.Find("LabelProHelp").GetComponent<UILabel>().text = "";

            oponente = GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>();

            dinheiroTotal = PlayerPrefs.GetInt("dinheiro");
            contagem = PlayerPrefs.GetInt("dinheiro");
            // Penalty is total points divided by 40, rounded up; for example 1000 points cost 25
            // fans.
            fansTotal = CryptoPlayerPrefs.GetInt("fans", 0) - (int)Mathf.Ceil(objPontos.pontosTotais / 40f);
            PlayerPrefs.SetInt("statsFans", PlayerPrefs.GetInt("statsFans") - (int)Mathf.Ceil(objPontos.pontosTotais / 40f));
            // The display starts at the old fan count and counts down toward fansTotal in
            // pontuacao.
            contagemFans = CryptoPlayerPrefs.GetInt("fans", 0);
			
            PlayerPrefs.SetInt("nivel", PlayerPrefs.GetInt("nivel") + 7);

            GameObject.Find("DinheiroValor").GetComponent<UILabel>().text = "0";
            GameObject.Find("BonusValor").GetComponent<UILabel>().text = "0";
            GameObject.Find("Total").GetComponent<UILabel>().text = contagem.ToString();
            GameObject.Find("Fans").GetComponent<UILabel>().text = "-" + ((int)Mathf.Ceil(objPontos.pontosTotais / 40f)).ToString();


            // Keeps the stored fan count from going below zero; fansTotal itself is not clamped.
            if (fansTotal >= 0)
            {
                CryptoPlayerPrefs.SetInt("fans", fansTotal);
            }
            else
            {
                CryptoPlayerPrefs.SetInt("fans", 0);
            }
            GameObject.Find("TotalFans").GetComponent<UILabel>().text = contagemFans.ToString();
        }
        else
        {
            // At tutorial step 11 only the retry and help buttons are hidden; special retry stays
            // available.
            if (PlayerPrefs.GetInt("tutorial") == 11)
            {
                GameObject.Find("Retry").collider.enabled = false;
                GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
                GameObject.Find("LabelRetry").GetComponent<UILabel>().text = "";

                GameObject.Find("ProHelp").collider.enabled = false;
                GameObject.Find("BackgroundProHelp").GetComponent<UISlicedSprite>().enabled = false;
                GameObject.Find("LabelProHelp").GetComponent<UILabel>().text = "";
            }

            
            int tierAtual = PlayerPrefs.GetInt("tier");

            switch (tierAtual)
            {
                case 1:
                    limite = 6;
                    break;
                case 2:
                    limite = 14;
                    break;
                case 3:
                    limite = 35;
                    break;
                case 4:
                    limite = 49;
                    break;
                case 5:
                    limite = 30;
                    break;
            }

            contagem = PlayerPrefs.GetInt("dinheiro");
            
            // Pays 7% of the run's money, rounded up, capped by the tier limit. For example, 200
            // money gives 14; tier 1 (limit 6) pays 6, while tier 2 (limit 14) pays the full 14.
            if ((int)Mathf.Ceil(objPontos.dinheiro * 0.07f) > limite)
            {
                dinheiroTotal = PlayerPrefs.GetInt("dinheiro") + limite;
                GameObject.Find("DinheiroValor").GetComponent<UILabel>().text = limite.ToString();
                PlayerPrefs.SetInt("dinheiro", PlayerPrefs.GetInt("dinheiro") + limite);
                dinheiroStats = limite;
            }
            else
            {
                dinheiroTotal = PlayerPrefs.GetInt("dinheiro") + (int)Mathf.Ceil(objPontos.dinheiro * 0.07f);
                GameObject.Find("DinheiroValor").GetComponent<UILabel>().text = Mathf.Ceil(objPontos.dinheiro * 0.07f).ToString();
                PlayerPrefs.SetInt("dinheiro", PlayerPrefs.GetInt("dinheiro") + (int)Mathf.Ceil(objPontos.dinheiro * 0.07f));
                dinheiroStats = (int)Mathf.Ceil(objPontos.dinheiro * 0.07f);
            }            

            GameObject.Find("BonusValor").GetComponent<UILabel>().text = "0";
            GameObject.Find("Total").GetComponent<UILabel>().text = contagem.ToString();


            // Adds 0.6% of the run's fans, rounded up; for example 5000 fans gives 30.
            fansTotal = CryptoPlayerPrefs.GetInt("fans", 0) + (int)Mathf.Ceil(objPontos.fans * 0.006f);
            contagemFans = CryptoPlayerPrefs.GetInt("fans", 0);
			
            // This value is truncated, not rounded up; for example, level 50 gives 3.5, which adds
            // 3.
            PlayerPrefs.SetInt("nivel", PlayerPrefs.GetInt("nivel") + (int)(objPontos.level * 0.07f));

            if (!GameObject.Find("ObjMP"))
                PlayerPrefs.SetInt("statsFans", PlayerPrefs.GetInt("statsFans") + (int)Mathf.Ceil(objPontos.fans * 0.006f));


            GameObject.Find("Fans").GetComponent<UILabel>().text = ((int)Mathf.Ceil(objPontos.fans * 0.006f)).ToString();
			
			CryptoPlayerPrefs.SetInt ("fans", fansTotal);

            GameObject.Find("TotalFans").GetComponent<UILabel>().text = contagemFans.ToString();
        }	
        // If possivel is 0, the float division gives Infinity (or NaN when acertos is also 0). NaN
        // fails every comparison below.
        porcentagem = Mathf.Ceil(objPontos.acertos * 100f / objPontos.possivel);
        // All three objective sprites start greyed; only Objetivo1 can be lit later, by Objetivos.
        GameObject.Find("Objetivo1").GetComponent<UISprite>().color = new Color(0.4f, 0.4f, 0.4f);
        GameObject.Find("Objetivo2").GetComponent<UISprite>().color = new Color(0.4f, 0.4f, 0.4f);
        GameObject.Find("Objetivo3").GetComponent<UISprite>().color = new Color(0.4f, 0.4f, 0.4f);

        // The score sent online is the new fan total, in both modes.
        if (iPhoneSettings.internetReachability != iPhoneNetworkReachability.NotReachable)
        {
            var sessionValid = Prime31.FacebookCombo.isSessionValid();
            if (sessionValid)
            {
                var posting = new System.Collections.Generic.Dictionary<string, object>();
                posting.Add("score", fansTotal.ToString());

                Prime31.Facebook.instance.graphRequest("me/scores", Prime31.HTTPVerb.POST, posting, enviou);
            }
            if (Prime31.PlayGameServices.isSignedIn())
            {
                Prime31.PlayGameServices.submitScore("LEADERBOARD_ID_PLACEHOLDER", fansTotal, string.Empty);
            }
        }

        #region Mostra a fase jogada
        string fase = objPontos.fase;
        // Sets the icon and stage label from the saved progress counter and its maximum. Only the
        // five story stages set qualHistoria and qualFaseHistoria. An unlisted stage name leaves
        // the icon and label unchanged.
        switch (fase) {
            case "smallGigs":
			GameObject.Find ("Icone").GetComponent<UISprite> ().spriteName = "ICONE11";
		    GameObject.Find ("Fase").GetComponent<UILabel> ().text = "SMALL GIGS " + PlayerPrefs.GetInt ("smallGigs").ToString() + "/20";	
                break;
                case "demoCD":
                    GameObject.Find ("Icone").GetComponent<UISprite> ().spriteName = "ICONE12";
                    GameObject.Find ("Fase").GetComponent<UILabel> ().text = "DEMO CD " + PlayerPrefs.GetInt ("demoCD").ToString() + "/7";	
                    qualHistoria = 1;
                    qualFaseHistoria = PlayerPrefs.GetInt ("demoCD");
                break;
                case "cityShows":
                    GameObject.Find ("Icone").GetComponent<UISprite> ().spriteName = "ICONE21";
                    GameObject.Find ("Fase").GetComponent<UILabel> ().text = "CITY CONCERTS " + PlayerPrefs.GetInt ("cityShows").ToString() + "/20";
			break;
                case "indieRec":
                    GameObject.Find ("Icone").GetComponent<UISprite> ().spriteName = "ICONE22";
                    GameObject.Find ("Fase").GetComponent<UILabel> ().text = "INDIE RECORD " + PlayerPrefs.GetInt ("indieRec").ToString() + "/7";	
                    qualHistoria = 2;
                    qualFaseHistoria = PlayerPrefs.GetInt ("indieRec");
			break;
                case "recordLabel":
                    GameObject.Find ("Icone").GetComponent<UISprite> ().spriteName = "ICONE31";
                    GameObject.Find ("Fase").GetComponent<UILabel> ().text = "RECORD LABEL " + PlayerPrefs.GetInt ("recordLabel").ToString() + "/20";
			break;
                case "tour":
                    GameObject.Find ("Icone").GetComponent<UISprite> ().spriteName = "ICONE32";
                    GameObject.Find ("Fase").GetComponent<UILabel> ().text = "TOUR " + PlayerPrefs.GetInt ("tour").ToString() + "/5";
                    qualHistoria = 3;
                    qualFaseHistoria = PlayerPrefs.GetInt ("tour");
			break;
                case "proShows":
                    GameObject.Find ("Icone").GetComponent<UISprite>().spriteName = "ICONE41";
                    GameObject.Find("Fase").GetComponent<UILabel>().text = "PRO SHOWS " + PlayerPrefs.GetInt ("proShows").ToString() + "/25";	
			break;
                case "videoClip":
                    GameObject.Find ("Icone").GetComponent<UISprite> ().spriteName = "ICONE42";
                    GameObject.Find ("Fase").GetComponent<UILabel> ().text = "VIDEOCLIP " + PlayerPrefs.GetInt ("videoClip").ToString() + "/7" ;	
                    qualHistoria = 4;
                    qualFaseHistoria = PlayerPrefs.GetInt ("videoClip");
			break;
                case "bigShows":
                    GameObject.Find ("Icone").GetComponent<UISprite> ().spriteName = "ICONE51";
                    GameObject.Find ("Fase").GetComponent<UILabel> ().text = "FESTIVALS " + PlayerPrefs.GetInt ("bigShows").ToString() + "/30";
			break;
                case "stadiumShows":
                    GameObject.Find ("Icone").GetComponent<UISprite> ().spriteName = "ICONE52";
                    GameObject.Find ("Fase").GetComponent<UILabel> ().text = "STADIUM " + PlayerPrefs.GetInt ("stadiumShows").ToString() + "/5";
                    qualHistoria = 5;
                    qualFaseHistoria = PlayerPrefs.GetInt("stadiumShows");
			break;
                case "epicSolos":
                    GameObject.Find ("Icone").GetComponent<UISprite> ().spriteName = "ICONE61";
                    GameObject.Find ("Fase").GetComponent<UILabel> ().text = "EPIC SOLOS " + PlayerPrefs.GetInt ("epicSolos").ToString() + "/50";	
			break;
                case "clashOfStars":
                    GameObject.Find ("Icone").GetComponent<UISprite> ().spriteName = "ICONE62";
                    GameObject.Find ("Fase").GetComponent<UILabel> ().text = "CLASH OF STARS " + PlayerPrefs.GetInt ("clashOfStars").ToString() + "/9";	
			break;
                case "Training":
                    GameObject.Find ("Icone").GetComponent<UISprite> ().spriteName = "ICONE0";
                    GameObject.Find ("Fase").GetComponent<UILabel>().text = "EXTRA CASH";
			break;
                case "Multiplayer":
                    GameObject.Find ("Icone").GetComponent<UISprite> ().spriteName = "ICONEMP";
                    GameObject.Find ("Fase").GetComponent<UILabel>().text = "MULTIPLAYER";
                    // A multiplayer loss resets vitoriasMP to 0 and adds one to the multiplayer
                    // loss count.
                    PlayerPrefs.SetInt("vitoriasMP", 0);
                    PlayerPrefs.SetInt("statsDerrotasMP", PlayerPrefs.GetInt("statsDerrotasMP") + 1);
			break;
		}

        // Every defeat counts, in any mode. dinheiroStats is never set in multiplayer, so the
        // money stat gets 0 there.
        PlayerPrefs.SetInt("statsDerrotas", PlayerPrefs.GetInt("statsDerrotas") + 1);
        PlayerPrefs.SetInt("statsDinheiro", PlayerPrefs.GetInt("statsDinheiro") + dinheiroStats);
        #endregion
        
		#region GuitarraLoading
		// A miniature is built only when at least one guitar is owned and guitarraEmUso is not 0.
		if (PlayerPrefs.GetInt ("quantidadeGuitarras") > 0 && PlayerPrefs.GetInt ("guitarraEmUso") != 0) {
			qualAtual = PlayerPrefs.GetString ("nomeGuitarra" + PlayerPrefs.GetInt ("guitarraEmUso"));
			guitarra = (GameObject)Instantiate (Resources.Load ("Guitarras/" + qualAtual + "PF"));
			guitarra.name = qualAtual + "Miniatura";
			guitarra.transform.parent = GameObject.Find ("Guitarra").transform;
			guitarra.transform.localPosition = new Vector3 (-80, -80, -140);
			guitarra.transform.localScale = new Vector3 (5300, 5300, 5300);
			guitarra.transform.eulerAngles = new Vector3 (-15, 120, -60);
			
			guita = guitarra.GetComponent<variaveisGuitarras> ();
			// The loop below sets the NGUI layer on direct children only; deeper descendants keep
			// their layer.
			guitarra.layer = LayerMask.NameToLayer ("NGUI");
			guitarra.GetComponent<giraGuitarras> ().enabled = false;
			guitarra.AddComponent ("giraGuitarraLoading");
			
			foreach (Transform child in guitarra.transform) {
				child.gameObject.layer = LayerMask.NameToLayer ("NGUI");
				if (child.name == "base") {
					child.name = "baseMiniatura";
					if (guita.custom == false) {
						// Skips the first five characters of the saved color text and reads the
						// first three comma-separated values as invariant-culture floats. Any
						// fourth part is ignored and alpha is forced to 1.
						string[] separa = PlayerPrefs.GetString ("corGuitarra" + PlayerPrefs.GetInt ("guitarraEmUso")).Substring (5).Split (',');
						child.renderer.material.color = new Color (float.Parse (separa [0], CultureInfo.InvariantCulture), float.Parse (separa [1], CultureInfo.InvariantCulture), float.Parse (separa [2], CultureInfo.InvariantCulture), 1f);	
						corTemp = child.renderer.material.color;
					}
				}
				if (child.name == "adesivo") {
					child.name = "adesivoMiniatura";
					if (PlayerPrefs.HasKey ("adesivoGuitarra" + PlayerPrefs.GetInt ("guitarraEmUso"))) {
						child.renderer.material.mainTexture = Resources.Load ("Adesivos/" + PlayerPrefs.GetString ("adesivoGuitarra" + PlayerPrefs.GetInt ("guitarraEmUso"))) as Texture;
					} else {
						// With no saved sticker, the sticker material is made fully transparent.
						child.renderer.material.SetColor ("_Color", new Color (0, 0, 0, 0));
					}
				}
			}
			
			// Picks a sunburst texture by matching the color's ToString text exactly, which Unity
			// rounds to three decimals. corTemp is only set for non-custom guitars that have a
			// base child; otherwise it stays all zero and matches none of these.
			if (corTemp.ToString () == "RGBA(0.984, 0.545, 0.004, 1.000)" || corTemp.ToString () == "RGBA(0.914, 0.529, 0.180, 1.000)") {
				GameObject.Find ("baseMiniatura").renderer.material.mainTexture = Resources.Load ("Textures/EpiphoneGibsonBaseSun") as Texture;
			} else if (corTemp.ToString () == "RGBA(0.761, 0.561, 0.161, 1.000)" || corTemp.ToString () == "RGBA(0.761, 0.565, 0.173, 1.000)") {
				GameObject.Find ("baseMiniatura").renderer.material.mainTexture = Resources.Load ("Textures/FenderJaguarJazzmasterBaseSun") as Texture;
			} else if (corTemp.ToString () == "RGBA(0.965, 0.624, 0.110, 1.000)") {
				GameObject.Find ("baseMiniatura").renderer.material.mainTexture = Resources.Load ("Textures/LesPaulBaseSun") as Texture;
			} else if (corTemp.ToString () == "RGBA(0.063, 0.353, 0.647, 1.000)") {
				GameObject.Find ("baseMiniatura").renderer.material.mainTexture = Resources.Load ("Textures/LesPaulBaseSunAzul") as Texture;
			}
		}
		#endregion
		
		// The coroutine's first step is a 2-second wait, so the special retry copy and reset below
		// finish before it reads specialTEMP.
		StartCoroutine ("mostraPontos");
		if (objPontos.specialretry == 1) {
			specialTEMP = 1;
		}
		objPontos.specialretry = 0;
		objPontos.AtualizaPontos ();
    }

    /// <summary>
    /// Ordered sequence: wait, optional story panel for 4.5 s, panel swap, then start counting. In
    /// single player it also records the loss and may open the upgrade prompt.
    /// </summary>
    IEnumerator mostraPontos()
    {
        yield return new WaitForSeconds(2f);

        if (qualHistoria != 0)
        {
            AbreHistoria();
            yield return new WaitForSeconds(4.5f);
            Destroy(GameObject.Find("Historias"));
        }        

        iTween.ScaleTo(GameObject.Find("PanelDisco"), iTween.Hash("scale", new Vector3(0.0f, 0f, 0f), "time", 0.5f));
        // iTween calls Objetivos on this object once the points panel reaches full scale.
        iTween.ScaleTo(GameObject.Find("PanelPontos"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "oncomplete", "Objetivos", "oncompletetarget", this.gameObject));
        yield return new WaitForSeconds(0.7f);
        controle = 1;

        if(!GameObject.Find("ObjMP")){
		if (porcentagem > 90) {
			// The prompt opens only on a high-accuracy loss in tier 1 after tutorial step 8, while
			// demoCD is below 4, when derrotasFases is exactly 2 and no special retry was used.
			// Otherwise derrotas goes up.
			if (objPontos.derrotasFases == 2 && PlayerPrefs.GetInt ("tier") == 1 && PlayerPrefs.GetInt ("tutorial") > 8 &&  PlayerPrefs.GetInt ("demoCD")<4 && specialTEMP != 1) {
				AbrePrompt ();
			} else {
				objPontos.derrotas = objPontos.derrotas + 1;
			}
			// derrotasFases counts only losses above 90% accuracy, whether or not the prompt
			// opened.
			objPontos.derrotasFases = objPontos.derrotasFases + 1;
		} else {
			objPontos.derrotas = objPontos.derrotas + 1;
		}
		}
    }


    void Update()
    {
        if (controle == 1)
        {
            pontuacao();
        }
    }

    /// <summary>
    /// Called every frame once controle is 1. It moves the displayed money and fans one step toward
    /// their targets.
    /// </summary>
    private void pontuacao()
    {
        if (contagem < dinheiroTotal)
        {
            if ((int)Mathf.Ceil(objPontos.dinheiro + objPontos.pontuacao * 0.005f) < 100)
            {
                // The money step is 5 when ceil(dinheiro + pontuacao * 0.005) is below 100, else
                // 10. It can overshoot; for example, 110 toward 112 becomes 115, and the next
                // frame shows 112 from the else branch.
                contagem = contagem + 5;
            }
            else
            {
                contagem = contagem + 10;
            }
            GameObject.Find("Total").GetComponent<UILabel>().text = contagem.ToString();
        }
        else
        {
            GameObject.Find("Total").GetComponent<UILabel>().text = dinheiroTotal.ToString();
        }

        if (contagemFans < fansTotal)
        {
            // The fan step grows with the run's fans: over 10000 gives 500, over 2000 gives 100,
            // over 100 gives 15, else 5. Each step is clamped to fansTotal.
            if (objPontos.fans > 10000)
            {
                contagemFans = contagemFans + 500;
            }
            else if (objPontos.fans > 2000)
            {
                contagemFans = contagemFans + 100;
            }
            else if (objPontos.fans > 100)
            {
                contagemFans = contagemFans + 15;
            }
            else
            {
                contagemFans = contagemFans + 5;
            }
            contagemFans = Mathf.Min(contagemFans, fansTotal);
            GameObject.Find("TotalFans").GetComponent<UILabel>().text = contagemFans.ToString();
        }
        else
        {
            // Only multiplayer counts down, by 2 per frame and not below fansTotal. A display at
            // or below 0 is pinned to 0, so a negative fansTotal ends the count at 0.
            if (GameObject.Find("ObjMP") && contagemFans > fansTotal)
            {
                if (contagemFans > 0)
                {
                    contagemFans = Mathf.Max(contagemFans - 2, fansTotal);   
                }
                else
                {
                    contagemFans = 0;
                }
            }
            GameObject.Find("TotalFans").GetComponent<UILabel>().text = contagemFans.ToString();
        }
    }

    /// <summary>
    /// Callback for the score post; the error string is checked but neither result is used.
    /// </summary>
    void enviou(string erro, object dados)
    {
        if (erro != null)
        {
        }
    }

    /// <summary>
    /// Runs from the iTween callback. It lights only the first objective above 85%, emits flames
    /// for a single frame, then plays the star sound.
    /// </summary>
    IEnumerator Objetivos()
    {
        if (porcentagem > 85)
        {
            GameObject.Find("Objetivo1").GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
            GameObject.Find("Flame1").particleEmitter.emit = true;
            yield return null;
            GameObject.Find("Flame1").particleEmitter.emit = false;
            this.audioClip = (AudioClip)Resources.Load("Audio/SomEst1", typeof(AudioClip));
            NGUITools.PlaySound(audioClip, 0.5f, 1f);
        }        
    }

    /// <summary>
    /// Needs ObjCarregaXML in the scene. If that object is missing, xmlScript stays unset and the
    /// lookups below dereference it.
    /// </summary>
    void AbreHistoria()
    {
        GameObject historias = (GameObject)(Instantiate(Resources.Load("UI/Historias")));
        historias.name = "Historias";
        historias.transform.parent = GameObject.Find("Camera").transform;
        historias.transform.localPosition = new Vector3(0, 0, 0);
        historias.transform.localScale = new Vector3(.001f, .001f, .001f);
        iTween.ScaleTo(historias, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 1));

        if (GameObject.Find("ObjCarregaXML"))
        {
            xmlScript = GameObject.Find("ObjCarregaXML").GetComponent<carregaXML>();
        }

        // Story 1 uses the second image slot and the others use the first; the unused slot is
        // hidden by scaling it to zero.
        if (qualHistoria == 1)
        {
            GameObject.Find("ImagemHistoria2").GetComponent<UISprite>().spriteName = "HISTORIA" + qualHistoria;
            GameObject.Find("ImagemHistoria").transform.localScale = new Vector3(0, 0, 0);
        }
        else
        {
            GameObject.Find("ImagemHistoria").GetComponent<UISprite>().spriteName = "HISTORIA" + qualHistoria;
            GameObject.Find("ImagemHistoria2").transform.localScale = new Vector3(0, 0, 0);
        }
        GameObject.Find("IconeFaseHistoria").GetComponent<UISprite>().spriteName = "ICONEFASE" + qualHistoria;
        // The text id combines the story and stage numbers; for example, story 2 at stage 3 looks
        // up "hist2-perdeu3".
        GameObject.Find("FraseHistoria").GetComponent<UILabel>().text = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='hist" + qualHistoria + "-perdeu" + qualFaseHistoria + "']/text").InnerText;
        GameObject.Find("NomeHistoria").GetComponent<UILabel>().text = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='hist-nome" + qualHistoria + "']/text").InnerText;
        // Copies the stage label that Start's switch has already written.
        GameObject.Find("FaseHistoria").GetComponent<UILabel>().text = GameObject.Find("Fase").GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Builds the prompt only once, looked up by name, and never after a special retry.
    /// </summary>
    void AbrePrompt()
    {
        if (specialTEMP != 1)
        {
            if (!GameObject.Find("PromptPadrao"))
            {
                    GameObject promptPadrao = (GameObject)(Instantiate(Resources.Load("UI/PromptPadrao")));
                    promptPadrao.name = "PromptPadrao";
                    promptPadrao.transform.parent = GameObject.Find("Camera").transform;
                    promptPadrao.transform.localPosition = new Vector3(0, 0, -500);
                    promptPadrao.transform.localScale = new Vector3(1f, 1f, 1f);
                    // Must run after the prompt is created and parented, because carregaPrompt
                    // looks up its PromptBox child.
                    carregaPrompt();
                GameObject.Find("PromptBox").transform.localScale = new Vector3(0, 0, 0);
                // PromptBox is scaled to zero first so the tween pops it in with an overshooting
                // easeOutBack.
                iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", "easeOutBack"));
            }
        }
    }

    /// <summary>
    /// Puts the upgrade content inside PromptBox, in front of it at local z 150.
    /// </summary>
    void carregaPrompt()
    {
        GameObject prefab = (GameObject)(Resources.Load("UI/PrecisaUpgrade"));
        GameObject precisaUpgrade = (GameObject)(Instantiate(prefab));
        precisaUpgrade.transform.parent = GameObject.Find("PromptBox").transform;
        precisaUpgrade.name = "PrecisaUpgrade";
        precisaUpgrade.transform.localPosition = new Vector3(0f, 0f, 150f);
        precisaUpgrade.transform.localScale = new Vector3(1f, 1f, 1f);
    }
}

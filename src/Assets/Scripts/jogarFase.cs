/*
 * Handles a click on a stage-selection button and loads that stage's data. The click advances
 * tutorial steps stored in PlayerPrefs and moves the selection highlight onto this button. It then
 * starts aFase, which fills the shared somaPontos object and the stage-info widgets after one
 * frame, plus 0.3 s when the camera's carregaTier has pronto == 1. Multiplayer mode uses fixed
 * values. Training mode uses random values plus the tier's training rewards. The normal mode reads
 * per-tier tables indexed by the stage's saved progress count and grades difficulty by comparing
 * the player's points with the stage's required skill. The icon spin is split in two: OnClick
 * turns it to 360 degrees, and iTween's completion callback calls voltaIcone to continue to 720.
 */
using UnityEngine;
using System.Collections;

public class jogarFase : MonoBehaviour {
	/// <summary>
	/// Picks which pontosTierN component aFase fetches (1 to 6) and which training reward is read;
	/// it is also copied to jogarGP.tierAtual. Any other value loads no table.
	/// </summary>
	public int tier;
	/// <summary>
	/// Appended to "tierMoral" to build the text key shown on MoralFase, e.g. 3 gives "tierMoral3".
	/// </summary>
	public int numeracao;
	/// <summary>
	/// Serves as the PlayerPrefs key for this stage's progress count and as the case label in
	/// aFase. OnClick also compares it with "demoCD", "Training" and "Multiplayer" for tutorial
	/// steps.
	/// </summary>
	public string fase;
	/// <summary>
	/// Difficulty grade 1 to 3, always written together with pontos.nivel.
	/// </summary>
	private int nivel;
	/// <summary>
	/// Set only in normal mode, to pontosTotais divided by the stage's required skill. A stage name
	/// that no case handles leaves the previous value, which is still graded below.
	/// </summary>
	public float multiplier;
	public somaPontos pontos;
	public Color corFase;
	/// <summary>
	/// Snapshot of pontos.pontosTotais taken in aFase, used as the numerator of multiplier.
	/// </summary>
	private float pontosTotais;
	/// <summary>
	/// Only the component matching tier is fetched, yet each fase case reads one specific tierN. A
	/// fase paired with a different tier therefore reads a null field.
	/// </summary>
	private pontosTier1 tier1;
	private pontosTier2 tier2;
	private pontosTier3 tier3;
	private pontosTier4 tier4;
	private pontosTier5 tier5;
	private pontosTier6 tier6;
	/// <summary>
	/// Checked before treino, so multiplayer wins when both are set.
	/// </summary>
	public bool multiplayer;
	public bool treino;
	
	/// <summary>
	/// The UI click handler. Tutorial checks run first, then the delayed data load starts, then the
	/// particle highlight changes at once, before aFase has filled anything.
	/// </summary>
	public void OnClick ()
	{
		// Tutorial step 9 only hides the arrow and shows the prompt. It does not advance the step,
		// so each later click on demoCD while at step 9 rebuilds the prompt.
		if(PlayerPrefs.GetInt("tutorial")==9 && fase == "demoCD" && GameObject.Find("Main Camera").GetComponent<carregaTier>().pronto == 1)
		{
			GameObject.Find("SetaCD").GetComponent<UISprite>().enabled = false;
			promptTutorial();
		}
		// Step 13 becomes 14. The arrow moves from the training button to the play button, which
		// bobs to the given local position and back in a ping-pong loop.
		if(PlayerPrefs.GetInt("tutorial")==13 && fase == "Training" && GameObject.Find("Main Camera").GetComponent<carregaTier>().pronto == 1)
		{
			GameObject.Find("SetaTreino").GetComponent<UISprite>().enabled = false;
			GameObject.Find("SetaJogar").GetComponent<UISprite>().enabled = true;
			iTween.MoveTo(GameObject.Find("SetaJogar"), iTween.Hash("position", new Vector3(300f, 225f, -100f), "time", 0.5f, "islocal", true, "loopType", "pingPong"));
			PlayerPrefs.SetInt("tutorial",14);
		}
		// Step 15 becomes 16 whether or not pronto is 1, unlike the two checks above.
		if(PlayerPrefs.GetInt("tutorial")==15 && fase == "Multiplayer")
		{
			GameObject.Find("SetaVersus").GetComponent<UISprite>().enabled = false;
			PlayerPrefs.SetInt("tutorial",16);
		}
		// When pronto is 1, the icon spins and aFase waits 0.3 s, the spin's duration, so the icon
		// and texts change as the first turn ends. Otherwise the data load runs on the next frame
		// with no spin.
		if(GameObject.Find("Main Camera").GetComponent<carregaTier>().pronto == 1)
		{
			// The oncomplete target is this gameObject, so iTween calls voltaIcone here when the
			// rotation finishes.
			iTween.RotateTo(GameObject.Find("IconeFase"), iTween.Hash("rotation", new Vector3(0f, 360f, 0f), "time", 0.3f, "oncomplete", "voltaIcone", "oncompletetarget", gameObject));
			StartCoroutine(aFase(1));
		}
		else
		{
			StartCoroutine(aFase(0));
		}
		// Set right away, before aFase has run, so the play button knows the tier even during the
		// delay.
		GameObject.Find("Jogar").GetComponent<jogarGP>().tierAtual = tier;
		foreach(GameObject sel in GameObject.FindGameObjectsWithTag("SelecaoTiers"))
		{
			if(sel.name == "particulas")
			{
				sel.particleEmitter.emit = false;
			}
			if(sel.name == "plane-baixo")
			{
				sel.particleEmitter.emit = false;
			}
			if(sel.name == "plane-cima")
			{
				sel.renderer.enabled = false;
			}
		}
		// Only the two emitters are restarted; the "plane-cima" renderer hidden above stays
		// hidden.
		transform.FindChild("Marcacao").transform.FindChild("particulas").particleEmitter.emit = true;
		transform.FindChild("Marcacao").transform.FindChild("plane-baixo").particleEmitter.emit= true;
	}
	
	/// <summary>
	/// pronto is 1 when the icon spin was started and 0 otherwise. It only decides whether to add
	/// the 0.3 s wait.
	/// </summary>
	IEnumerator aFase(int pronto)
	{
		// Defers all work by one frame even when pronto is 0.
		yield return null;
		if(pronto == 1)
		{
			yield return new WaitForSeconds(0.3f);
		}
		
		// Re-fetched on every run, so whatever was assigned to the public field beforehand is
		// replaced.
		pontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		pontosTotais = pontos.pontosTotais;
		GameObject.Find("CorNivel").GetComponent<UISprite>().color = corFase;
		pontos.corFase = corFase;
		// Example: numeracao 2 shows the text for key "tierMoral2".
		GameObject.Find("MoralFase").GetComponent<carregaTexto>().TextoDinamico("tierMoral"+numeracao.ToString());
		if(multiplayer)
		{
			// Battle settings: grade 3 and multiplier 1. Skill equals the player's own total, and
			// the match gives no money, fans or level.
			pontos.multiplayer = 1;
			pontos.nivel = 3;
			nivel = 3;
			GameObject.Find("NivelFase").GetComponent<UILabel>().text = "";
			pontos.multiplier = 1f;
			pontos.skill = pontos.pontosTotais;
			pontos.dinheiro = 0;
			pontos.fans = 0;
			pontos.level = 0;
			pontos.fase = fase;
			GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONEMP";
			GameObject.Find("NomeFase").GetComponent<UILabel>().text = "BAND BATTLE";
			GameObject.Find("RiscoNivelFase").GetComponent<UISprite>().enabled = false;
			// The reward is shown as "??" rather than a number.
			GameObject.Find("DinheiroFase").GetComponent<UILabel>().text="??";
		}
		else
		{
			if(treino)
			{
				pontos.multiplayer = 0;
				pontos.fase = fase;
				// The integer Random.Range excludes its upper bound, so qual is 1 or 2; both
				// branches set the same values.
				int qual = Random.Range(1,3);
				pontos.nivel = qual;
				nivel = qual;
				if(nivel == 1)
				{
					pontos.multiplier = 0.97f;
					// Skill is 105% to 124% of the player's total. Example: a total of 200 and a
					// roll of 110 gives 200*110/100 = 220.
					pontos.skill = pontos.pontosTotais*(Random.Range(105,125))/100;
				}
				if(nivel == 2)
				{
					pontos.multiplier = 0.97f;
					pontos.skill = pontos.pontosTotais*(Random.Range(105,125))/100;
				}
				GameObject.Find("NivelFase").GetComponent<UILabel>().text = "";
				GameObject.Find("RiscoNivelFase").GetComponent<UISprite>().enabled = false;
				GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONE0";
				GameObject.Find("NomeFase").GetComponent<UILabel>().text = "EXTRA CASH";
				// The reward comes from pontosTraining for this tier. A tier outside 1 to 6 leaves
				// pontos.dinheiro and the money label unchanged.
				switch(tier)
                {
				case 1:
					pontos.dinheiro = GameObject.Find("pontosFases").GetComponent<pontosTraining>().trainingDinheiroTier1;
				    GameObject.Find("DinheiroFase").GetComponent<UILabel>().text=pontos.dinheiro.ToString ();
					break;
				case 2:
					GameObject.Find("DinheiroFase").GetComponent<UILabel>().text=GameObject.Find("pontosFases").GetComponent<pontosTraining>().trainingDinheiroTier2.ToString ();
					pontos.dinheiro = GameObject.Find("pontosFases").GetComponent<pontosTraining>().trainingDinheiroTier2;
					break;
				case 3:
					GameObject.Find("DinheiroFase").GetComponent<UILabel>().text=GameObject.Find("pontosFases").GetComponent<pontosTraining>().trainingDinheiroTier3.ToString ();
					pontos.dinheiro = GameObject.Find("pontosFases").GetComponent<pontosTraining>().trainingDinheiroTier3;
					break;
				case 4:
					GameObject.Find("DinheiroFase").GetComponent<UILabel>().text=GameObject.Find("pontosFases").GetComponent<pontosTraining>().trainingDinheiroTier4.ToString ();
					pontos.dinheiro = GameObject.Find("pontosFases").GetComponent<pontosTraining>().trainingDinheiroTier4;
					break;
				case 5:
					GameObject.Find("DinheiroFase").GetComponent<UILabel>().text=GameObject.Find("pontosFases").GetComponent<pontosTraining>().trainingDinheiroTier5.ToString ();
					pontos.dinheiro = GameObject.Find("pontosFases").GetComponent<pontosTraining>().trainingDinheiroTier5;
					break;
				case 6:
					GameObject.Find("DinheiroFase").GetComponent<UILabel>().text=GameObject.Find("pontosFases").GetComponent<pontosTraining>().trainingDinheiroTier6.ToString ();
					pontos.dinheiro = GameObject.Find("pontosFases").GetComponent<pontosTraining>().trainingDinheiroTier6;
					break;
				}
				pontos.fans = 0;
				// Fans are always 0 in training, while level comes from pontosTraining regardless
				// of tier.
				pontos.level = GameObject.Find("pontosFases").GetComponent<pontosTraining>().trainingLevel;
			}
			else
			{
				pontos.multiplayer = 0;
				pontos.fase = fase;
				GameObject.Find("RiscoNivelFase").GetComponent<UISprite>().enabled = true;
				// Only the tier's own table component is looked up; the other tierN fields keep
				// whatever they held before.
				switch(tier)
				{
				case 1:
					tier1 = GameObject.Find("pontosFases").GetComponent<pontosTier1>();
					break;
				case 2:
					tier2 = GameObject.Find("pontosFases").GetComponent<pontosTier2>();
					break;
				case 3:
					tier3 = GameObject.Find("pontosFases").GetComponent<pontosTier3>();
					break;
				case 4:
					tier4 = GameObject.Find("pontosFases").GetComponent<pontosTier4>();
					break;
				case 5:
					tier5 = GameObject.Find("pontosFases").GetComponent<pontosTier5>();
					break;
				case 6:
					tier6 = GameObject.Find("pontosFases").GetComponent<pontosTier6>();
					break;
				}
				// Each case reads n = PlayerPrefs count for the stage and uses index n-1 in every
				// array, so n must be at least 1. A count of 0 gives index -1, which only
				// clashOfStars guards against. The label shows n over the stage's fixed total,
				// e.g. "SMALL GIGS 4/20".
				switch(fase)
				{
				case "smallGigs":
				    GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONE11";
				    GameObject.Find("NomeFase").GetComponent<UILabel>().text = "SMALL GIGS "+PlayerPrefs.GetInt(fase).ToString ()+"/20";
				    GameObject.Find("DinheiroFase").GetComponent<UILabel>().text = tier1.smallGigsDinheiro[PlayerPrefs.GetInt("smallGigs")-1].ToString ();
				    // Example: a total of 1100 against a required skill of 1000 gives 1.1, which
				    // the bands below grade as 1.
				    multiplier = pontosTotais/tier1.smallGigsSkill[PlayerPrefs.GetInt("smallGigs")-1];
				    // The required skill is cast to int for pontos.skill, while the division above
				    // keeps the uncast value.
				    pontos.skill = (int)tier1.smallGigsSkill[PlayerPrefs.GetInt("smallGigs")-1];
				    pontos.dinheiro = tier1.smallGigsDinheiro[PlayerPrefs.GetInt("smallGigs")-1];
				    pontos.fans = tier1.smallGigsFans[PlayerPrefs.GetInt("smallGigs")-1];
				    pontos.level = tier1.smallGigsLevel[PlayerPrefs.GetInt("smallGigs")-1];
				    break;
				case "demoCD":
				    GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONE12";
				    GameObject.Find("NomeFase").GetComponent<UILabel>().text = "DEMO CD "+PlayerPrefs.GetInt(fase).ToString ()+"/7";
				    GameObject.Find("DinheiroFase").GetComponent<UILabel>().text = tier1.demoCDDinheiro[PlayerPrefs.GetInt("demoCD")-1].ToString ();
				    multiplier = pontosTotais/tier1.demoCDSkill[PlayerPrefs.GetInt("demoCD")-1];
				    pontos.skill = (int)tier1.demoCDSkill[PlayerPrefs.GetInt("demoCD")-1];
				    pontos.dinheiro = tier1.demoCDDinheiro[PlayerPrefs.GetInt("demoCD")-1];
				    pontos.fans = tier1.demoCDFans[PlayerPrefs.GetInt("demoCD")-1];
				    pontos.level = tier1.demoCDLevel[PlayerPrefs.GetInt("demoCD")-1];
				    break;
				case "cityShows":
				    GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONE21";
				    GameObject.Find("NomeFase").GetComponent<UILabel>().text = "CITY CONCERTS "+PlayerPrefs.GetInt(fase).ToString ()+"/20";
				    GameObject.Find("DinheiroFase").GetComponent<UILabel>().text = tier2.cityShowsDinheiro[PlayerPrefs.GetInt("cityShows")-1].ToString ();
				    multiplier = pontosTotais/tier2.cityShowsSkill[PlayerPrefs.GetInt("cityShows")-1];
				    pontos.skill = (int)tier2.cityShowsSkill[PlayerPrefs.GetInt("cityShows")-1];
				    pontos.dinheiro = tier2.cityShowsDinheiro[PlayerPrefs.GetInt("cityShows")-1];
				    pontos.fans = tier2.cityShowsFans[PlayerPrefs.GetInt("cityShows")-1];
				    pontos.level = tier2.cityShowsLevel[PlayerPrefs.GetInt("cityShows")-1];
				    break;
				case "indieRec":
				    GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONE22";
				    GameObject.Find("NomeFase").GetComponent<UILabel>().text = "INDIE RECORD "+PlayerPrefs.GetInt(fase).ToString ()+"/7";
				    GameObject.Find("DinheiroFase").GetComponent<UILabel>().text = tier2.indieRecDinheiro[PlayerPrefs.GetInt("indieRec")-1].ToString ();
				    multiplier = pontosTotais/tier2.indieRecSkill[PlayerPrefs.GetInt("indieRec")-1];
				    pontos.skill = (int)tier2.indieRecSkill[PlayerPrefs.GetInt("indieRec")-1];
				    pontos.dinheiro = tier2.indieRecDinheiro[PlayerPrefs.GetInt("indieRec")-1];
				    pontos.fans = tier2.indieRecFans[PlayerPrefs.GetInt("indieRec")-1];
				    pontos.level = tier2.indieRecLevel[PlayerPrefs.GetInt("indieRec")-1];
				    break;
				case "recordLabel":
				    GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONE31";
				    GameObject.Find("NomeFase").GetComponent<UILabel>().text = "RECORD LABEL "+PlayerPrefs.GetInt(fase).ToString ()+"/20";
				    GameObject.Find("DinheiroFase").GetComponent<UILabel>().text = tier3.recordLabelDinheiro[PlayerPrefs.GetInt("recordLabel")-1].ToString ();
				    multiplier = pontosTotais/tier3.recordLabelSkill[PlayerPrefs.GetInt("recordLabel")-1];
				    pontos.skill = (int)tier3.recordLabelSkill[PlayerPrefs.GetInt("recordLabel")-1];
				    pontos.dinheiro = tier3.recordLabelDinheiro[PlayerPrefs.GetInt("recordLabel")-1];
				    pontos.fans = tier3.recordLabelFans[PlayerPrefs.GetInt("recordLabel")-1];
				    pontos.level = tier3.recordLabelLevel[PlayerPrefs.GetInt("recordLabel")-1];
				    break;
				case "tour":
				    GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONE32";
				    GameObject.Find("NomeFase").GetComponent<UILabel>().text = "TOUR "+PlayerPrefs.GetInt(fase).ToString ()+"/5";
				    GameObject.Find("DinheiroFase").GetComponent<UILabel>().text = tier3.tourDinheiro[PlayerPrefs.GetInt("tour")-1].ToString ();
				    multiplier = pontosTotais/tier3.tourSkill[PlayerPrefs.GetInt("tour")-1];
				    pontos.skill = (int)tier3.tourSkill[PlayerPrefs.GetInt("tour")-1];
				    pontos.dinheiro = tier3.tourDinheiro[PlayerPrefs.GetInt("tour")-1];
				    pontos.fans = tier3.tourFans[PlayerPrefs.GetInt("tour")-1];
				    pontos.level = tier3.tourLevel[PlayerPrefs.GetInt("tour")-1];
				    break;
				case "proShows":
				    GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONE41";
				    GameObject.Find("NomeFase").GetComponent<UILabel>().text = "PRO SHOWS "+PlayerPrefs.GetInt(fase).ToString ()+"/25";
				    GameObject.Find("DinheiroFase").GetComponent<UILabel>().text = tier4.proShowsDinheiro[PlayerPrefs.GetInt("proShows")-1].ToString ();
				    multiplier = pontosTotais/tier4.proShowsSkill[PlayerPrefs.GetInt("proShows")-1];
				    pontos.skill = (int)tier4.proShowsSkill[PlayerPrefs.GetInt("proShows")-1];
				    pontos.dinheiro = tier4.proShowsDinheiro[PlayerPrefs.GetInt("proShows")-1];
				    pontos.fans = tier4.proShowsFans[PlayerPrefs.GetInt("proShows")-1];
				    pontos.level = tier4.proShowsLevel[PlayerPrefs.GetInt("proShows")-1];
				    break;
				case "videoClip":
				    GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONE42";
				    GameObject.Find("NomeFase").GetComponent<UILabel>().text = "VIDEOCLIP "+PlayerPrefs.GetInt(fase).ToString ()+"/7";
				    GameObject.Find("DinheiroFase").GetComponent<UILabel>().text = tier4.videoClipDinheiro[PlayerPrefs.GetInt("videoClip")-1].ToString ();
				    multiplier = pontosTotais/tier4.videoClipSkill[PlayerPrefs.GetInt("videoClip")-1];
				    pontos.skill = (int)tier4.videoClipSkill[PlayerPrefs.GetInt("videoClip")-1];
				    pontos.dinheiro = tier4.videoClipDinheiro[PlayerPrefs.GetInt("videoClip")-1];
				    pontos.fans = tier4.videoClipFans[PlayerPrefs.GetInt("videoClip")-1];
				    pontos.level = tier4.videoClipLevel[PlayerPrefs.GetInt("videoClip")-1];
				    break;
				case "bigShows":
				    GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONE51";
				    GameObject.Find("NomeFase").GetComponent<UILabel>().text = "FESTIVALS "+PlayerPrefs.GetInt(fase).ToString ()+"/30";
				    GameObject.Find("DinheiroFase").GetComponent<UILabel>().text = tier5.bigShowsDinheiro[PlayerPrefs.GetInt("bigShows")-1].ToString ();
				    multiplier = pontosTotais/tier5.bigShowsSkill[PlayerPrefs.GetInt("bigShows")-1];
				    pontos.skill = (int)tier5.bigShowsSkill[PlayerPrefs.GetInt("bigShows")-1];
				    pontos.dinheiro = tier5.bigShowsDinheiro[PlayerPrefs.GetInt("bigShows")-1];
				    pontos.fans = tier5.bigShowsFans[PlayerPrefs.GetInt("bigShows")-1];
				    pontos.level = tier5.bigShowsLevel[PlayerPrefs.GetInt("bigShows")-1];
				    break;
                case "stadiumShows":
				    // Writes a line to the Unity console each time this stage is selected.
				    print("SELECIONADO STADIUM SHOWS");
				    GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONE52";
				    GameObject.Find("NomeFase").GetComponent<UILabel>().text = "STADIUM "+PlayerPrefs.GetInt(fase).ToString ()+"/5";
				    GameObject.Find("DinheiroFase").GetComponent<UILabel>().text = tier5.stadiumShowsDinheiro[PlayerPrefs.GetInt("stadiumShows")-1].ToString ();
				    multiplier = pontosTotais/tier5.stadiumShowsSkill[PlayerPrefs.GetInt("stadiumShows")-1];
				    pontos.skill = (int)tier5.stadiumShowsSkill[PlayerPrefs.GetInt("stadiumShows")-1];
				    pontos.dinheiro = tier5.stadiumShowsDinheiro[PlayerPrefs.GetInt("stadiumShows")-1];
				    pontos.fans = tier5.stadiumShowsFans[PlayerPrefs.GetInt("stadiumShows")-1];
				    pontos.level = tier5.stadiumShowsLevel[PlayerPrefs.GetInt("stadiumShows")-1];
				    break;
				case "epicSolos":
				    GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONE61";
				    GameObject.Find("NomeFase").GetComponent<UILabel>().text = "EPIC SOLOS "+PlayerPrefs.GetInt(fase).ToString ()+"/50";
				    GameObject.Find("DinheiroFase").GetComponent<UILabel>().text = tier6.epicSolosDinheiro[PlayerPrefs.GetInt("epicSolos")-1].ToString ();
				    multiplier = pontosTotais/tier6.epicSolosSkill[PlayerPrefs.GetInt("epicSolos")-1];
				    pontos.skill = (int)tier6.epicSolosSkill[PlayerPrefs.GetInt("epicSolos")-1];
				    pontos.dinheiro = tier6.epicSolosDinheiro[PlayerPrefs.GetInt("epicSolos")-1];
				    pontos.fans = tier6.epicSolosFans[PlayerPrefs.GetInt("epicSolos")-1];
				    pontos.level = tier6.epicSolosLevel[PlayerPrefs.GetInt("epicSolos")-1];
				    break;
			    case "clashOfStars":
			        GameObject.Find("IconeFase").GetComponent<UISprite>().spriteName = "ICONE62";
				    GameObject.Find("NomeFase").GetComponent<UILabel>().text = "CLASH OS STARS "+PlayerPrefs.GetInt(fase).ToString ()+"/9";
				    // With a count of 0 the table lookups are skipped and Botao62's OnClick runs
				    // instead. This run still grades using the multiplier left from before.
				    if(PlayerPrefs.GetInt("clashOfStars") > 0)
				    {
				    	GameObject.Find("DinheiroFase").GetComponent<UILabel>().text = tier6.clashOfStarsDinheiro[PlayerPrefs.GetInt("clashOfStars")-1].ToString ();
				    	multiplier = pontosTotais/tier6.clashOfStarsSkill[PlayerPrefs.GetInt("clashOfStars")-1];
				    	pontos.skill = (int)tier6.clashOfStarsSkill[PlayerPrefs.GetInt("clashOfStars")-1];
				    	pontos.dinheiro = tier6.clashOfStarsDinheiro[PlayerPrefs.GetInt("clashOfStars")-1];
				    	pontos.fans = tier6.clashOfStarsFans[PlayerPrefs.GetInt("clashOfStars")-1];
				    	pontos.level = tier6.clashOfStarsLevel[PlayerPrefs.GetInt("clashOfStars")-1];
					}
					else
					{
					    GameObject.Find("Botao62").GetComponent<jogarFase>().OnClick();
					}
					break;
				}
				
				// Grades by multiplier. A value of 1.05 or more is grade 1 in green ("tier9").
				// Above 0.95 and below 1.05 is grade 2 in yellow ("tier10"). A value of 0.95 or
				// less is grade 3 in red ("tier11"), so exactly 0.95 is grade 3. A zero required
				// skill with positive points gives infinity, which is grade 1. NaN from 0/0
				// matches no band and leaves nivel unchanged.
				pontos.multiplier = multiplier;
				if(multiplier >=1.05f)
				{
					pontos.nivel = 1;
					nivel = 1;
					GameObject.Find("NivelFase").GetComponent<carregaTexto>().TextoDinamico("tier9");
				    GameObject.Find("NivelFase").GetComponent<UILabel>().color = new Color(0f,1f,0f,1f);
				}
				if(multiplier <1.05f && multiplier >0.95f)
				{
					pontos.nivel = 2;
					nivel = 2;
					GameObject.Find("NivelFase").GetComponent<carregaTexto>().TextoDinamico("tier10");
				    GameObject.Find("NivelFase").GetComponent<UILabel>().color = new Color(1f,1f,0f,1f);
				}
				if(multiplier <=0.95f)
				{
					pontos.nivel = 3;
					nivel = 3;
					GameObject.Find("NivelFase").GetComponent<carregaTexto>().TextoDinamico("tier11");
				    GameObject.Find("NivelFase").GetComponent<UILabel>().color = new Color(1f,0f,0f,1f);
				}
			}
		}
	}
	
	/// <summary>
	/// iTween completion callback for the first spin. It turns the icon on to 720 degrees for a
	/// second full turn, but only if pronto is still 1.
	/// </summary>
	private void voltaIcone ()
	{
		if(GameObject.Find("Main Camera").GetComponent<carregaTier>().pronto == 1)
		{
			iTween.RotateTo(GameObject.Find("IconeFase"), iTween.Hash("rotation", new Vector3(0f, 720f, 0f), "time", 0.3f));
		}
	}
	/// <summary>
	/// Shows the tutorial prompt, first destroying any existing one so only one stays on screen.
	/// </summary>
	private void promptTutorial()
	{
		if(GameObject.Find("PromptTutorialTiers"))
		{
			Destroy(GameObject.Find("PromptTutorialTiers"));				
		}
		
		// Loaded from Resources and renamed so the Find above matches it on the next call.
		GameObject PromptTutorial = Instantiate(Resources.Load ("UI/PromptTutorialTiers")) as GameObject;
		PromptTutorial.name = "PromptTutorialTiers";
		// Parented to the "Camera" object at its local origin, so it appears in that camera's UI
		// space.
		PromptTutorial.transform.parent = GameObject.Find("Camera").transform;
		PromptTutorial.transform.localPosition = new Vector3(0, 0, 0);
		// Starts at a thousandth of full size and grows to full scale over one second.
		PromptTutorial.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		iTween.ScaleTo(PromptTutorial,iTween.Hash("scale",new Vector3(1f,1f,1f), "time", 1));
	}
}

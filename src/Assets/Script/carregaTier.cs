/*
 * Sets up the stage-select screen from saved progress. Awake seeds and reads the persisted tier
 * and phase values. Start plays the menu music and appends progress counters to each world's
 * labels. It then preselects a stage button, greys out completed stages (a stored value of -1),
 * hides buttons of tiers above the saved one, picks the character sprite and starts any tutorial
 * step that matches the saved "tutorial" value. BannerTier and BannerFase spawn an announcement
 * prompt and clear the matching flag on the shared somaPontos object so it shows once. The
 * Tutorial coroutine either animates an arrow or, after a short wait, calls PromptTutorial, which
 * needs objPontos assigned first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class carregaTier : MonoBehaviour {

	public string tierAtual;

	/// <summary>
	/// Set to 1 as the very last step of Start, so a nonzero value means the whole screen setup has
	/// run.
	/// </summary>
	public int pronto;
	/// <summary>
	/// Copy of the persisted "controleTier". Start uses it to choose which world's stage is
	/// preselected, and passes it to BannerTier when a tier prompt is pending.
	/// </summary>
	public int controleTier;
	/// <summary>
	/// Copy of the persisted "controleFase". It decides whether the fourth or the first stage of
	/// the selected world is preselected, and is the phase number shown by BannerFase.
	/// </summary>
	public int controleFase;
	/// <summary>
	/// Character picture. It is hidden below tier 6, and its spriteName is driven by clashOfStars
	/// progress or by full completion ("final").
	/// </summary>
	public UISlicedSprite personagens;

	/// <summary>
	/// The somaPontos component on "ObjPontos", looked up in Start. PromptTutorial writes
	/// controleTutorial through it, so it must be set before any prompt is shown.
	/// </summary>
	public somaPontos objPontos;

	/// <summary>
	/// Holds the most recent tutorial prompt instance. It is reassigned on every PromptTutorial
	/// call for steps 13, 16, 17 and 18.
	/// </summary>
	private GameObject prompt;

	public int inicia = 1;

	/// <summary>
	/// Writing 0 on first run makes HasKey true afterwards. The reads below would return 0 either
	/// way because of their default argument.
	/// </summary>
	void Awake(){
		tierAtual = "1";

		if(!PlayerPrefs.HasKey("controleTier")){
			PlayerPrefs.SetInt("controleTier",0);
		}
		if(!PlayerPrefs.HasKey("controleFase")){
			PlayerPrefs.SetInt("controleFase",0);
		}

		controleTier = PlayerPrefs.GetInt("controleTier",0);
		controleFase = PlayerPrefs.GetInt("controleFase",0);

		// Removes any GameObject named ObjMP present when this screen loads. Find is called twice,
		// so the object found by the check is the one destroyed only if names are unique.
		if(GameObject.Find("ObjMP")){
			Destroy(GameObject.Find("ObjMP"));
		}
	}

	void Start () {

		// Releases assets no longer referenced and forces a garbage collection before the menu
		// music clip is loaded.
		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();


		//MUSICA
		AudioSource newAudio;
		// Swaps the clip on the shared ObjMusica source to Tema2 and starts it playing
		// immediately.
		newAudio = GameObject.Find("ObjMusica").GetComponent<AudioSource>();
		newAudio.clip = Resources.Load ("Audio/Tema2") as AudioClip;
		newAudio.audio.Play ();

		// A missing "volume" key or any nonzero value counts as sound on, and the music fades to
		// 0.5 over one second. Only a stored 0 mutes, and it does so globally through
		// AudioListener rather than on this source.
		if (!PlayerPrefs.HasKey ("volume") || PlayerPrefs.GetInt ("volume") != 0) {
			iTween.AudioTo(GameObject.Find("ObjMusica"), iTween.Hash("audiosource", newAudio, "volume", 0.5f, "time", 1));	
		} else {
			AudioListener.volume = 0f;
		}

		//TIERS
		GameObject.Find("FundoTierLente").transform.localScale = new Vector3(0,0,0);
		// Both lens backgrounds start collapsed to zero scale, while the phase icon grows to 141
		// with an overshooting ease over one second.
		GameObject.Find("FundoTierRepoLente").transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(GameObject.Find("IconeFase"), iTween.Hash("scale", new Vector3(141,141,1), "time", 1, "easetype", "easeOutBack"));


		//MUNDO 1
		UILabel label11;
		// Each label keeps its scene text and gets " count/total" appended. For example, smallGigs
		// = 12 gives "<text> 12/20". A completed stage stores -1, which would read "-1/20" until
		// the completion block further down replaces the whole text.
		label11 = GameObject.Find("Label11").GetComponent<UILabel>();
		string oldTextLabel11 = label11.text;
		label11.text = oldTextLabel11 + " " + PlayerPrefs.GetInt("smallGigs").ToString() + "/20";

		UILabel label14;
		label14 = GameObject.Find("Label14").GetComponent<UILabel>();
		string oldTextLabel14 = label14.text;
		label14.text = oldTextLabel14 + " " + PlayerPrefs.GetInt("demoCD").ToString() + "/7";

		//MUNDO 2
		UILabel label21;
		label21 = GameObject.Find("Label21").GetComponent<UILabel>();
		string oldTextLabel21 = label21.text;
		label21.text = oldTextLabel21 + " " + PlayerPrefs.GetInt("cityShows").ToString() + "/20";

		UILabel label24;
		label24 = GameObject.Find("Label24").GetComponent<UILabel>();
		string oldTextLabel24 = label24.text;
		label24.text = oldTextLabel24 + " " + PlayerPrefs.GetInt("indieRec").ToString() + "/7";

		//MUNDO 3
		UILabel label31;
		label31 = GameObject.Find("Label31").GetComponent<UILabel>();
		string oldTextLabel31 = label31.text;
		label31.text = oldTextLabel31 + " " + PlayerPrefs.GetInt("recordLabel").ToString() + "/20";

		UILabel label34;
		label34 = GameObject.Find("Label34").GetComponent<UILabel>();
		string oldTextLabel34 = label34.text;
		label34.text = oldTextLabel34 + " " + PlayerPrefs.GetInt("tour").ToString() + "/5";

		//MUNDO 4
		UILabel label41;
		label41 = GameObject.Find("Label41").GetComponent<UILabel>();
		string oldTextLabel41 = label41.text;
		label41.text = oldTextLabel41 + " " + PlayerPrefs.GetInt("proShows").ToString() + "/25";

		UILabel label44;
		label44 = GameObject.Find("Label44").GetComponent<UILabel>();
		string oldTextLabel44 = label44.text;
		label44.text = oldTextLabel44 + " " + PlayerPrefs.GetInt("videoClip").ToString() + "/7";

		//MUNDO 5
		UILabel label51;
		label51 = GameObject.Find("Label51").GetComponent<UILabel>();
		string oldTextLabel51 = label51.text;
		label51.text = oldTextLabel51 + " " + PlayerPrefs.GetInt("bigShows").ToString() + "/30";

		UILabel label54;
		label54 = GameObject.Find("Label54").GetComponent<UILabel>();
		string oldTextLabel54 = label54.text;
		label54.text = oldTextLabel54 + " " + PlayerPrefs.GetInt("stadiumShows").ToString() + "/5";

		//MUNDO 6
		UILabel label61;
		label61 = GameObject.Find("Label61").GetComponent<UILabel>();
		string oldTextLabel61 = label61.text;
		label61.text = oldTextLabel61 + " " + PlayerPrefs.GetInt("epicSolos").ToString() + "/50";

		UILabel label64;
		label64 = GameObject.Find("Label64").GetComponent<UILabel>();
		string oldTextLabel64 = label64.text;
		label64.text = oldTextLabel64 + " " + PlayerPrefs.GetInt("clashOfStars").ToString() + "/9";




		// Debug output of the two saved selectors that drive the switch below.
		print ("CONTROLE TIER: " + controleTier.ToString () + " - CONTROLEFASE: " + controleFase.ToString ());

		// Preselects a stage by calling the button's OnClick directly. For tiers 0 to 4, world
		// number = tier + 1: if controleFase equals that number, the fourth stage is chosen,
		// otherwise the first. For example, tier 2 with phase 3 picks Botao34, and tier 2 with
		// phase 0 picks Botao31. Tier 5 maps to world 6 in the same way. Values outside 0 to 6
		// preselect nothing.
		switch (controleTier) {

		case 0:
			if(controleFase == 1) {
				GameObject.Find("Botao14").GetComponent<jogarFase>().OnClick();
			} else {
				GameObject.Find("Botao11").GetComponent<jogarFase>().OnClick();
			}
			break;
		case 1:
			if(controleFase == 2) {
				GameObject.Find("Botao24").GetComponent<jogarFase>().OnClick();
			} else {
				GameObject.Find("Botao21").GetComponent<jogarFase>().OnClick();
			}
			break;
		case 2:
			if(controleFase == 3) {
				GameObject.Find("Botao34").GetComponent<jogarFase>().OnClick();
			} else {
				GameObject.Find("Botao31").GetComponent<jogarFase>().OnClick();
			}
			break;
		case 3:
			if(controleFase == 4) {
				GameObject.Find("Botao44").GetComponent<jogarFase>().OnClick();
			} else {
				GameObject.Find("Botao41").GetComponent<jogarFase>().OnClick();
			}
			break;
		case 4:
			if(controleFase == 5) {
				GameObject.Find("Botao54").GetComponent<jogarFase>().OnClick();
			} else {
				GameObject.Find("Botao51").GetComponent<jogarFase>().OnClick();
			}
			break;
		case 5:
			// Debug traces for the world-6 branch.
			print ("EH CONTROLE TIER 5");
			if(controleFase == 6) {
				GameObject.Find("Botao64").GetComponent<jogarFase>().OnClick();
			} else {
				print ("SELECIONA EPIC SOLOS");
				GameObject.Find("Botao61").GetComponent<jogarFase>().OnClick();
			}
			break;
		// Tier 6 stays on world 6 and compares against 6, picking Botao62 instead of the fourth
		// stage.
		case 6:
			if(controleFase == 6) {
				GameObject.Find("Botao62").GetComponent<jogarFase>().OnClick();
			} else {
				GameObject.Find("Botao61").GetComponent<jogarFase>().OnClick();
			}
			break;

		}


		// A stored -1 marks a finished stage. The button stops taking clicks, its backing goes
		// grey and the label shows the full count. The "rl" key is written whether or not the
		// player is signed in, so the achievement call and the contagemAchievs increment happen at
		// most once per saved game. Every later visit skips them.
		if (PlayerPrefs.GetInt ("smallGigs") == -1) {
			GameObject.Find("Botao11").collider.enabled = false;
			GameObject.Find("Botao11Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("Label11").GetComponent<UILabel>().text = "SMALL GIGS 20/20";
			if (!PlayerPrefs.HasKey ("rl01")) {
				if(Prime31.PlayGameServices.isSignedIn()) {
					Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_01", true);
				}
				PlayerPrefs.SetInt ("rl01", 1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
			}
		}
		if (PlayerPrefs.GetInt ("demoCD") == -1) {
			GameObject.Find("Botao14").collider.enabled = false;
			GameObject.Find("Botao14Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("Label14").GetComponent<UILabel>().text = "DEMO CD 7/7";
			if (!PlayerPrefs.HasKey ("rl02")) {
				if(Prime31.PlayGameServices.isSignedIn()) {
					Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_02", true);
				}
				PlayerPrefs.SetInt ("rl02", 1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
			}
			// Finishing the last stage of a world while the saved tier still equals that world's
			// number shows the tier-advance banner. World 1 uses demoCD with tier 1.
			if(PlayerPrefs.GetInt("tier") == 1) {
				BannerTier (1);
			}
		}

		if (PlayerPrefs.GetInt ("cityShows") == -1) {
			GameObject.Find("Botao21").collider.enabled = false;
			GameObject.Find("Botao21Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("Label21").GetComponent<UILabel>().text = "CITY SHOWS 20/20";
			if (!PlayerPrefs.HasKey ("rl03")) {
				if(Prime31.PlayGameServices.isSignedIn()) {
					Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_03", true);
				}
				PlayerPrefs.SetInt ("rl03", 1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
			}
		}
		if (PlayerPrefs.GetInt ("indieRec") == -1) {
			GameObject.Find("Botao24").collider.enabled = false;
			GameObject.Find("Botao24Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("Label24").GetComponent<UILabel>().text = "INDIE RECORD 7/7";
			if (!PlayerPrefs.HasKey ("rl04")) {
				if(Prime31.PlayGameServices.isSignedIn()) {
					Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_04", true);
				}
				PlayerPrefs.SetInt ("rl04", 1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
			}
			// Same rule for world 2: indieRec complete while the saved tier is 2.
			if(PlayerPrefs.GetInt("tier") == 2) {
				BannerTier (2);
			}
		}
		if (PlayerPrefs.GetInt ("recordLabel") == -1) {
			GameObject.Find("Botao31").collider.enabled = false;
			GameObject.Find("Botao31Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("Label31").GetComponent<UILabel>().text = "RECORD LABEL 20/20";
			if (!PlayerPrefs.HasKey ("rl05")) {
				if(Prime31.PlayGameServices.isSignedIn()){
					Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_05", true);
				}
				PlayerPrefs.SetInt ("rl05", 1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
			}
		}
		if (PlayerPrefs.GetInt ("tour") == -1) {
			GameObject.Find("Botao34").collider.enabled = false;
			GameObject.Find("Botao34Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("Label34").GetComponent<UILabel>().text = "TOUR 5/5";
			if (!PlayerPrefs.HasKey ("rl06")) {
				if(Prime31.PlayGameServices.isSignedIn()){
					Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_06", true);
				}
				PlayerPrefs.SetInt ("rl06", 1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
			}
			// Same rule for world 3: tour complete while the saved tier is 3.
			if(PlayerPrefs.GetInt("tier") == 3) {
				BannerTier (3);
			}
		}
		if (PlayerPrefs.GetInt ("proShows") == -1) {
			GameObject.Find("Botao41").collider.enabled = false;
			GameObject.Find("Botao41Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("Label41").GetComponent<UILabel>().text = "PRO SHOWS 25/25";
			if (!PlayerPrefs.HasKey ("rl07")) {
				if(Prime31.PlayGameServices.isSignedIn()){
					Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_07", true);
				}
				PlayerPrefs.SetInt ("rl07", 1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
			}
		}
		if (PlayerPrefs.GetInt ("videoClip") == -1) {
			GameObject.Find("Botao44").collider.enabled = false;
			GameObject.Find("Botao44Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("Label44").GetComponent<UILabel>().text = "VIDEO CLIP 7/7";
			if (!PlayerPrefs.HasKey ("rl08")) {
				if(Prime31.PlayGameServices.isSignedIn()){
					Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_08", true);
				}
				PlayerPrefs.SetInt ("rl08", 1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
			}
			// Same rule for world 4: videoClip complete while the saved tier is 4.
			if(PlayerPrefs.GetInt("tier") == 4) {
				BannerTier (4);
			}
		}
		if (PlayerPrefs.GetInt ("bigShows") == -1) {
			GameObject.Find("Botao51").collider.enabled = false;
			GameObject.Find("Botao51Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("Label51").GetComponent<UILabel>().text = "FESTIVALS 30/30";
			if (!PlayerPrefs.HasKey ("rl09")) {
				if(Prime31.PlayGameServices.isSignedIn()){
					Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_09", true);
				}
				PlayerPrefs.SetInt ("rl09", 1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
			}
		}
		if (PlayerPrefs.GetInt ("stadiumShows") == -1) {
			// Debug trace for the stadium completion branch.
			print ("STADIUM SHOWS -1");
			GameObject.Find("Botao54").collider.enabled = false;
			GameObject.Find("Botao54Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("Label54").GetComponent<UILabel>().text = "STADIUM SHOWS 5/5";
			if (!PlayerPrefs.HasKey ("rl10")) {
				if(Prime31.PlayGameServices.isSignedIn()){
					Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_10", true);
				}
				PlayerPrefs.SetInt ("rl10", 1);
				PlayerPrefs.SetInt("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
			}
			// The world-5 banner also requires "terminouJogo" to be absent, so it is not shown
			// again once that key exists.
			if(PlayerPrefs.GetInt("tier") == 5 && !PlayerPrefs.HasKey("terminouJogo")) {
				BannerTier (5);
			}

		}
		// Epic solos only greys out; it has no achievement or banner branch.
		if (PlayerPrefs.GetInt ("epicSolos") == -1) {
			GameObject.Find("Botao61").collider.enabled = false;
			GameObject.Find("Botao61Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("Label61").GetComponent<UILabel>().text = "EPIC SOLOS 50/50";
		}
		if (PlayerPrefs.GetInt ("clashOfStars") == -1) {
			GameObject.Find("Botao64").collider.enabled = false;
			GameObject.Find("Botao64Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("Label64").GetComponent<UILabel>().text = "CLASH OF STARS 9/9";
			// The world-6 banner uses its own "terminouJogoNovo" key in the same way as
			// terminouJogo for world 5.
			if(PlayerPrefs.GetInt("tier") == 6 && !PlayerPrefs.HasKey("terminouJogoNovo")) {
				BannerTier (6);
			}
			// Completing clash of stars switches the character picture to the "final" sprite.
			personagens.spriteName = "final";
		}



		//TIERS BLOQUEADOS

		for (int i = PlayerPrefs.GetInt("tier"); i <= 6; i++) {
			// Walks every world from the saved tier up to 6 and skips the saved tier itself, so
			// only higher worlds are hidden. For example, tier 3 hides worlds 4, 5 and 6, i.e.
			// Botao41 to Botao65. Buttons, back sprites and labels 1 to 5 must exist for each
			// hidden world because the Find results are used without a check. The optional
			// "LabelXY2" is checked first.
			for (int j = 1; j <= 5; j++) {
				if( i != PlayerPrefs.GetInt("tier") ){
					GameObject.Find("Botao"+i.ToString()+j.ToString()).collider.enabled = false;
					GameObject.Find("Botao"+i.ToString()+j.ToString()+"Back").GetComponent<UISlicedSprite>().enabled = false;
					GameObject.Find("Label"+i.ToString()+j.ToString()).GetComponent<UILabel>().enabled = false;
					if( GameObject.Find("Label"+i.ToString()+j.ToString()+"2") ){
						GameObject.Find("Label"+i.ToString()+j.ToString()+"2").GetComponent<UILabel>().enabled = false;
					}
				}
			}
		}



		//BANDAS
		if (PlayerPrefs.GetInt ("tier") >= 6) {
			// From tier 6, clashOfStars progress 1 to 9 selects a rival character to display. If
			// the player's own character ("personagemJogador") is that one, BOB is shown instead.
			// For example, progress 4 with player DAVE shows BOB, and with player AMY it shows
			// DAVE. Progress 0 or above 9 leaves the sprite unchanged, and -1 shows "final".
			if(PlayerPrefs.GetInt ("clashOfStars") != -1){
				switch (PlayerPrefs.GetInt ("clashOfStars")){
				case 1:
					if(PlayerPrefs.GetString("personagemJogador") != "AMY") {
						personagens.spriteName = "AMY";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 2:
					if(PlayerPrefs.GetString("personagemJogador") != "AXL") {
						personagens.spriteName = "AXL";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 3:
					if(PlayerPrefs.GetString("personagemJogador") != "AVRIL") {
						personagens.spriteName = "AVRIL";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 4:
					if(PlayerPrefs.GetString("personagemJogador") != "DAVE") {
						personagens.spriteName = "DAVE";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 5:
					if(PlayerPrefs.GetString("personagemJogador") != "IAN") {
						personagens.spriteName = "IAN";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 6:
					if(PlayerPrefs.GetString("personagemJogador") != "JAPA") {
						personagens.spriteName = "JAPA";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 7:
					if(PlayerPrefs.GetString("personagemJogador") != "LENNY") {
						personagens.spriteName = "LENNY";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 8:
					if(PlayerPrefs.GetString("personagemJogador") != "KURT") {
						personagens.spriteName = "KURT";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				case 9:
					if(PlayerPrefs.GetString("personagemJogador") != "MICK") {
						personagens.spriteName = "MICK";
					} else {
						personagens.spriteName = "BOB";
					}
					break;
				}
			}
			else {
				personagens.spriteName = "final";
			}

		} else {
			// Below tier 6 the character picture is switched off entirely.
			personagens.enabled = false;
		}



		//CONTADOR DE ACHIEVS
		if (PlayerPrefs.GetInt("contagemAchievs") != 0) {
			// A nonzero running achievement count is written into TotalAchievs. Zero hides the
			// notification badge instead, so the label keeps its scene text.
			GameObject.Find("TotalAchievs").GetComponent<UILabel>().text = PlayerPrefs.GetInt("contagemAchievs").ToString();
		} else {
			GameObject.Find("Notificacao").GetComponent<UISprite>().enabled = false;
		}





		// A pending tier prompt flag on the shared somaPontos object triggers the tier banner.
		// BannerTier clears the flag, so it appears only once.
		if(GameObject.Find ("ObjPontos").GetComponent<somaPontos>().controlePrompts != 0) {
			BannerTier (controleTier);
		}

		// Same pattern for the phase prompt flag, cleared inside BannerFase.
		if(GameObject.Find ("ObjPontos").GetComponent<somaPontos>().controleFases != 0) {
			BannerFase (controleFase);
		}

		// Cached here for PromptTutorial. The tutorial coroutines started below all wait before
		// prompting, and this assignment precedes them.
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		// Clears the retry and disconnect markers kept on the shared object whenever this screen
		// loads.
		objPontos.retry = 0;

		if (objPontos.desconectou == 1) {
			objPontos.desconectou = 0;
		}

		// All four tutorial arrows start hidden. A Tutorial step re-enables at most one of them.
		GameObject.Find("SetaCD").GetComponent<UISprite>().enabled = false;
		GameObject.Find("SetaJogar").GetComponent<UISprite>().enabled = false;
		GameObject.Find("SetaVersus").GetComponent<UISprite>().enabled = false;
		GameObject.Find("SetaTreino").GetComponent<UISprite>().enabled = false;

		// Tutorial step 6 queues prompt 13, locks the back-to-main button and greys out world-1
		// stages 2 to 5, so only Botao11 stays usable.
		if(PlayerPrefs.GetInt("tutorial") == 6) {

			StartCoroutine (Tutorial(13));

			GameObject.Find("BackgroundVoltaPrincipal").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("VoltarPrincipal").collider.enabled = false;
			for (int i = 1; i <= 5; i++) {
				if( i != 1 ){
					GameObject.Find("Botao1"+i.ToString()).collider.enabled = false;
					GameObject.Find("Botao1"+i.ToString()+"Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f); 
				}
			}

		}

		// Step 7 keeps the same lock on world 1 and points the play-button arrow (step 14) at
		// Jogar.
		if(PlayerPrefs.GetInt("tutorial") == 7) {
			StartCoroutine (Tutorial(14));

			GameObject.Find("BackgroundVoltaPrincipal").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("VoltarPrincipal").collider.enabled = false;
			for (int i = 1; i <= 5; i++) {
				if( i != 1 ){
					GameObject.Find("Botao1"+i.ToString()).collider.enabled = false;
					GameObject.Find("Botao1"+i.ToString()+"Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f); 
				}
			}
		}





		// Step 9 preselects the demo CD stage and leaves only Botao14 enabled. It also disables
		// and greys the play button, then shows the CD arrow (step 15).
		if(PlayerPrefs.GetInt("tutorial") == 9) {
			StartCoroutine (Tutorial(15));

			GameObject.Find("BackgroundVoltaPrincipal").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("VoltarPrincipal").collider.enabled = false;
			GameObject.Find("Botao14").GetComponent<jogarFase>().OnClick();
			for (int i = 1; i <= 5; i++) {
				if( i != 4 ){
					GameObject.Find("Botao1"+i.ToString()).collider.enabled = false;
					GameObject.Find("Botao1"+i.ToString()+"Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f); 
				}
			}
			GameObject.Find("Jogar").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundJogar").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("LabelJogar").GetComponent<UILabel>().color = new Color (0.5f, 0.5f, 0.5f,1f);
		}



		// Step 13 preselects Botao12, locks every other world-1 stage and the back button, and
		// queues prompt 16.
		if(PlayerPrefs.GetInt("tutorial") == 13) {
			GameObject.Find("Botao12").GetComponent<jogarFase>().OnClick();
			GameObject.Find("BackgroundVoltaPrincipal").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("VoltarPrincipal").collider.enabled = false;
			StartCoroutine (Tutorial(16));
			for (int i = 1; i <= 5; i++) {
				if( i != 2 ){
					GameObject.Find("Botao1"+i.ToString()).collider.enabled = false;
					GameObject.Find("Botao1"+i.ToString()+"Back").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f); 
				}
			}
		}



		// Step 14 disables play and back, then queues prompt 17, which uses the name-entry prefab.
		if(PlayerPrefs.GetInt("tutorial") == 14) {
			GameObject.Find("Jogar").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("BackgroundJogar").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("BackgroundVoltaPrincipal").GetComponent<UISlicedSprite>().color = new Color (0.5f, 0.5f, 0.5f,1f);
			GameObject.Find("VoltarPrincipal").collider.enabled = false;
			StartCoroutine (Tutorial(17));
		}

		// Step 16 only queues prompt 18 and adds no locks.
		if(PlayerPrefs.GetInt("tutorial") == 16) {
			StartCoroutine (Tutorial(18));
		}

		pronto = 1;
	}

	/// <summary>
	/// Clears controlePrompts first so Start does not show the banner again on the next visit. The
	/// prefab is parented to Camera at z = -300, and PanelPontos pops from 0.1 to full scale over
	/// 0.5 s. The gold colour (1, 0.8, 0) and trocaTier = 1 set it apart from BannerFase. Its text
	/// key is "tierPassa" plus the number, e.g. "tierPassa3". The name lookups run after the prefab
	/// is added to the scene, so they can resolve objects it contains.
	/// </summary>
	void BannerTier(int qualTier) {
		GameObject.Find ("ObjPontos").GetComponent<somaPontos>().controlePrompts = 0;
		GameObject painelVitoria;
		painelVitoria = Instantiate (Resources.Load ("UI/PromptTiers")) as GameObject;
		painelVitoria.name = "PromptTiers";
		painelVitoria.transform.parent = GameObject.Find ("Camera").transform;
		painelVitoria.transform.localPosition = new Vector3 (0, 0, -300);
		painelVitoria.transform.localScale = new Vector3 (1, 1, 1);
		GameObject.Find("PanelPontos").transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		GameObject.Find ("IrPT").GetComponent<passaTier> ().trocaTier = 1;
		GameObject.Find("LinhaPT").GetComponent<UISprite>().color = new Color(1,0.8f,0f,1);
		GameObject.Find("FrasePT").GetComponent<UILabel>().color = new Color(1,0.8f,0f,1);
		GameObject.Find("ProximoPT").GetComponent<UILabel>().color = new Color(1,0.8f,0f,1);
		GameObject.Find("FansTextoPT").GetComponent<carregaTexto>().TextoDinamico("tierPassa" + qualTier);
		iTween.ScaleTo (GameObject.Find ("PanelPontos"), iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 0.5f, "easetype", "easeOutBack"));
		painelVitoria.GetComponent<bannerPassaTier>().tipo = "Passa";
		painelVitoria.GetComponent<bannerPassaTier>().level = qualTier;
	}

	/// <summary>
	/// Same prompt flow as BannerTier for a finished phase. It clears controleFases, colours the
	/// line cyan and hides the stars by scaling them to zero. It loads text "tierFase" plus the
	/// number, e.g. "tierFase2", and tags the banner "Fase" without setting trocaTier.
	/// </summary>
	void BannerFase(int qualFase) {
		GameObject.Find ("ObjPontos").GetComponent<somaPontos>().controleFases = 0;
		GameObject painelVitoria;
		painelVitoria = Instantiate (Resources.Load ("UI/PromptTiers")) as GameObject;
		painelVitoria.name = "PromptTiers";
		painelVitoria.transform.parent = GameObject.Find ("Camera").transform;
		painelVitoria.transform.localPosition = new Vector3 (0, 0, -300);
		painelVitoria.transform.localScale = new Vector3 (1, 1, 1);
		GameObject.Find("PanelPontos").transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		GameObject.Find("LinhaPT").GetComponent<UISprite>().color = new Color(0,1,1,1);
		GameObject.Find("EstrelasPT").transform.localScale = new Vector3(0,0,0);
		GameObject.Find("FansTextoPT").GetComponent<carregaTexto>().TextoDinamico("tierFase" + qualFase);
		iTween.ScaleTo (GameObject.Find ("PanelPontos"), iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 0.5f, "easetype", "easeOutBack"));
		painelVitoria.GetComponent<bannerPassaTier>().tipo = "Fase";
		painelVitoria.GetComponent<bannerPassaTier>().level = qualFase;
	}

	/// <summary>
	/// Destroys any open prompt named PromptTutorial first, so only one exists at a time. Step 17
	/// loads the name-entry prefab, and steps 13, 16 and 18 load the standard one. Every prompt
	/// starts at 0.1 scale and grows to 1. Title and body texts come from keys such as
	/// "tutTitulo16" and "tutTexto16". Steps 13, 16 and 18 remove the retry button; step 17 keeps
	/// it.
	/// </summary>
	public void PromptTutorial(int qualTutorial){
		if (GameObject.Find ("PromptTutorial")) {
			Destroy(GameObject.Find ("PromptTutorial"));
		}

		switch (qualTutorial) {
		case 13:
			prompt = Instantiate (Resources.Load ("UI/PromptTutorial")) as GameObject;
			break;
		case 16:
			prompt = Instantiate (Resources.Load ("UI/PromptTutorial")) as GameObject;
			break;
		case 17:
			prompt = Instantiate (Resources.Load ("UI/PromptTutorialNome")) as GameObject;
			break;
		case 18:
			prompt = Instantiate (Resources.Load ("UI/PromptTutorial")) as GameObject;
			break;
		}

		// Records the active step on the shared somaPontos object before the prompt is shown.
		objPontos.controleTutorial = qualTutorial;
		prompt.name = "PromptTutorial";
		prompt.transform.parent = GameObject.Find ("Camera").transform;
		prompt.transform.localPosition = new Vector3 (0, 0, -300);
		prompt.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
		prompt.transform.FindChild ("Titulo").GetComponent<carregaTexto>().TextoDinamico("tutTitulo"+qualTutorial);
		prompt.transform.FindChild ("Frase").GetComponent<carregaTexto>().TextoDinamico("tutTexto"+qualTutorial);
		iTween.ScaleTo (prompt, iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 0.5f, "easetype", "easeOutBack"));

		switch (qualTutorial) {
		case 13:
			prompt.transform.FindChild("Retry").collider.enabled = false;
			GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
			GameObject.Find("LabelRetry").GetComponent<UILabel>().text = string.Empty;
			break;
		case 16:
			prompt.transform.FindChild("Retry").collider.enabled = false;
			GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
			GameObject.Find("LabelRetry").GetComponent<UILabel>().text = string.Empty;
			break;

		case 18:
			prompt.transform.FindChild("Retry").collider.enabled = false;
			GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
			GameObject.Find("LabelRetry").GetComponent<UILabel>().text = string.Empty;
			break;
		}




	}

	/// <summary>
	/// Public entry for UI buttons: frees unused assets, then runs the same coroutine used by
	/// Start.
	/// </summary>
	public void TutorialViaBotao(int qualTutorial) {
		Resources.UnloadUnusedAssets ();
		StartCoroutine (Tutorial(qualTutorial));
	}

	/// <summary>
	/// Each step number matches exactly one branch. Steps 13, 16, 17 and 18 wait half a second,
	/// then open a prompt. Steps 14 and 15 show an arrow at once with no wait. Step 162 shows the
	/// training arrow for three seconds and hides it again.
	/// </summary>
	public IEnumerator Tutorial(int qualTutorial) {
		if (qualTutorial == 13) {
			yield return new WaitForSeconds(0.5f);
			PromptTutorial(13);
		}
		if (qualTutorial == 14) {
			GameObject.Find("SetaJogar").GetComponent<UISprite>().enabled = true;

			// The pingPong loop moves the arrow back and forth between its current local position
			// and (300, 225, -100), taking 0.5 s per leg, until the tween is stopped.
			iTween.MoveTo(GameObject.Find("SetaJogar"), iTween.Hash("position", new Vector3(300,225,-100), "time", 0.5f,"islocal",true,"loopType","pingPong"));
		}
		if (qualTutorial == 15) {
			GameObject.Find("SetaCD").GetComponent<UISprite>().enabled = true;
			
			// Same bouncing animation, aimed at the CD stage at (167, -285, -100).
			iTween.MoveTo(GameObject.Find("SetaCD"), iTween.Hash("position", new Vector3(167,-285,-100), "time", 0.5f,"islocal",true,"loopType","pingPong"));
		}

		if (qualTutorial == 16) {
			yield return new WaitForSeconds(0.5f);
			PromptTutorial(16);
		}

		if (qualTutorial == 162) {
			GameObject.Find("SetaTreino").GetComponent<UISprite>().enabled = true;
			
			// Bounces toward (-70, -285, -100). The three-second wait below ends only the arrow's
			// visibility, not the tween.
			iTween.MoveTo(GameObject.Find("SetaTreino"), iTween.Hash("position", new Vector3(-70,-285,-100), "time", 0.5f,"islocal",true,"loopType","pingPong"));

			yield return new WaitForSeconds(3);

			GameObject.Find("SetaTreino").GetComponent<UISprite>().enabled = false;

		}

		if (qualTutorial == 17) {
			yield return new WaitForSeconds(0.5f);

			PromptTutorial(17);
		}

		if (qualTutorial == 18) {
			yield return new WaitForSeconds(0.5f);
			PromptTutorial(18);
		}
	}
}

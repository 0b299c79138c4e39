// Jobs 5 to 8: the win and lose screens, the tiers map and the main screen.
using System;
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using Xunit;

public class TelasTests : GameTest
{
	/// <summary>
	/// The two stages of each of the six tiers, one row per tier: smallGigs and demoCD in tier 1 up
	/// to epicSolos and clashOfStars in tier 6. A foreach over this array visits all twelve in row
	/// order.
	/// </summary>
	static readonly string[,] Fases = {
		{ "smallGigs", "demoCD" }, { "cityShows", "indieRec" }, { "recordLabel", "tour" },
		{ "proShows", "videoClip" }, { "bigShows", "stadiumShows" }, { "epicSolos", "clashOfStars" } };

	static string Daqui(double segundos)
	{
		// The dd/MM/yyyy-HH:mm:ss form the game stores under estaminaTempo.
		return DateTime.Now.AddSeconds(segundos).ToString("dd/MM/yyyy-HH:mm:ss");
	}

	/// <summary>The equipped guitar (slot 1, 300 points) as Guitarras/KramerStrikerPF, and the CustomRevengeX of the special retry.</summary>
	static void Guitarra(int tier)
	{
		// Both prefabs get the same game name, tier and stats. Only the CustomRevengeX one is
		// marked custom.
		foreach (string nome in new[] { "KramerStriker", "CustomRevengeX" })
		{
			GameObject pf = Host.Prefab("Guitarras/" + nome + "PF");
			variaveisGuitarras v = pf.AddComponent<variaveisGuitarras>();
			v.nomeJogo = "Kramer Striker"; v.tier = tier; v.estilo = 4; v.som = 5; v.facilidade = 6; v.precisao = 7; v.custom = nome != "KramerStriker";
			pf.AddComponent<giraGuitarras>();
			// The miniature's base renderer is checked against the saved colour after a gig.
			Cena.Filho(pf, "base", typeof(MeshRenderer));
			Cena.Filho(pf, "adesivo", typeof(MeshRenderer));
		}
		PlayerPrefs.SetInt("quantidadeGuitarras", 1);
		PlayerPrefs.SetInt("guitarraEmUso", 1);
		PlayerPrefs.SetString("nomeGuitarra1", "KramerStriker");
		PlayerPrefs.SetString("nomeJogoGuitarra1", "Kramer Striker");
		// Colour saved in Color.ToString's form with dots. The result tests read it while NoBrasil
		// is in force and still expect 0.8, 0.1, 0.1.
		PlayerPrefs.SetString("corGuitarra1", "RGBA(0.800, 0.100, 0.100, 1.000)");
		PlayerPrefs.SetInt("pontosGuitarra1", 300);
	}

	static GameObject Prefab(string path, params string[] filhos)
	{
		GameObject pf = Host.Prefab(path);
		// Each listed child gets a UILabel, a UISprite and carregaTexto, so it can serve as either
		// a text or an icon.
		foreach (string f in filhos) Cena.Filho(pf, f, typeof(UILabel), typeof(UISprite), typeof(carregaTexto));
		return pf;
	}

	/// <summary>The story card of the boss stages.</summary>
	static void Historias()
	{
		Prefab("UI/Historias", "ImagemHistoria", "ImagemHistoria2", "IconeFaseHistoria", "FraseHistoria", "NomeHistoria", "FaseHistoria").AddComponent<AjustaHistorias>();
	}

	static float[] Serie(float inicio, float passo)
	{
		// 50 values: inicio + passo·i. Serie(150, 50) gives 150, 200, 250, … The test values match
		// stage counter N reading index N − 1.
		float[] s = new float[50];
		for (int i = 0; i < 50; i++) s[i] = inicio + passo * i;
		return s;
	}

	/// <summary>
	/// Each value is cast to int, so a fraction would be truncated. The series used here are whole
	/// numbers.
	/// </summary>
	static int[] Inteiros(float inicio, float passo) { return Array.ConvertAll(Serie(inicio, passo), f => (int)f); }

	/// <summary>The tiers map: stage buttons BotaoTJ (J 1 and 4 the two stages, 2 training, 3 band battle), the stage panel,
	/// the tier slider and the stage data (stage N of every kind: goal 150+50N, cash 30+10N, fans 20+5N, XP 200+20N).</summary>
	static void Tiers(bool depoisDeOutraTela = false)
	{
		// After another screen, the builder is stored in Host.Scenes for Application.LoadLevel,
		// and Cena.Persistentes is skipped.
		Prefab("UI/PromptStamina");
		// The not-allowed prompt. Its guitar and stage texts are read in the below-tier test.
		Prefab("UI/GuitaNaoPermitida", "PanelNaoPermitido", "GuitaTextoGNA", "EstagioTextoGNA");
		// The tier passed banner. Its IrPT button, added further down, moves the save to the next
		// tier.
		GameObject banner = Prefab("UI/PromptTiers", "LinhaPT", "FrasePT", "ProximoPT", "FansTextoPT", "PanelPontos", "EstrelasPT", "IconePT", "FasePT");
		banner.AddComponent<bannerPassaTier>();
		Historias();
		GameObject clash = Host.Prefab("UI/ClashOfStars");
		clashOfStars c = clash.AddComponent<clashOfStars>();
		c.meuPersonagem = Cena.Filho(clash, "MeuPersonagem", typeof(UISprite)).GetComponent<UISprite>();
		c.adversario = Cena.Filho(clash, "Adversario", typeof(UISprite)).GetComponent<UISprite>();
		c.fotoFace = Cena.Filho(clash, "FotoFace", typeof(UITexture)).GetComponent<UITexture>();
		c.mascaraFace = Cena.Filho(clash, "MascaraFace", typeof(UITexture)).GetComponent<UITexture>();
		Cena.Filho(Host.Prefab("UI/PromptPadrao"), "PromptBox");
		Cena.Filho(banner, "IrPT", typeof(BoxCollider), typeof(passaTier));
		Action cena = () => {
			if (!depoisDeOutraTela) Cena.Persistentes();
			// carregaTier gets the sprite on Botao64Personagem. In the clash test it is expected
			// to show the rival's sprite.
			Cena.Obj("Main Camera", typeof(carregaTier)).GetComponent<carregaTier>().personagens = Cena.Obj("Botao64Personagem").AddComponent<UISlicedSprite>();
			Cena.Obj("Camera");
			Cena.Obj("ObjMusica", typeof(AudioSource));
			Cena.Obj("GuitarraMiniatura", typeof(carregaMiniatura));
			foreach (string nome in new[] { "Guitarra", "NomeFase", "DinheiroFase", "TotalAchievs", "NomeTier" }) Cena.Label(nome);
			foreach (string nome in new[] { "MoralFase", "NivelFase", "Complete1", "Complete2" }) Cena.Obj(nome, typeof(UILabel), typeof(carregaTexto));
			foreach (string nome in new[] { "IconeFase", "CorNivel", "RiscoNivelFase", "Notificacao", "SetaCD", "SetaJogar", "SetaVersus", "SetaTreino" }) Cena.Obj(nome, typeof(UISprite));
			foreach (string nome in new[] { "FundoTier", "FundoTierRepo" }) Cena.Obj(nome, typeof(UITexture));
			foreach (string nome in new[] { "FundoTierLente", "FundoTierRepoLente", "PromptTier", "PromptTierRepo" }) Cena.Obj(nome);
			for (int i = 1; i <= 6; i++) Cena.Obj("Marca" + i, typeof(UISprite));
			Cena.Obj("PanelMeio", typeof(UIDraggablePanel));
			GameObject grid = Cena.Obj("GridTier", typeof(UICenterOnChild));
			// Six pages in the centred grid. Each trocaTier names its tier as a string, "1" to
			// "6".
			for (int i = 1; i <= 6; i++) Cena.Filho(grid, "Tier" + i, typeof(trocaTier)).GetComponent<trocaTier>().qualTier = i.ToString();
			Cena.Botao("Jogar", typeof(jogarGP), typeof(UIButton));
			for (int t = 1; t <= 6; t++)
				for (int j = 1; j <= 5; j++)
				{
					// Botao{t}{j}: j 1 and 4 are the tier's two stages, j 2 is training (fase
					// "Training") and j 3 is the multiplayer battle. Any other j is also named
					// "Multiplayer". For example, Botao14 is demoCD and Botao64 is clashOfStars.
					jogarFase f = Cena.Botao("Botao" + t + j, typeof(jogarFase)).GetComponent<jogarFase>();
					f.tier = t; f.numeracao = t; f.treino = j == 2; f.multiplayer = j == 3;
					f.fase = j == 1 ? Fases[t - 1, 0] : j == 4 ? Fases[t - 1, 1] : j == 2 ? "Training" : "Multiplayer";
					GameObject marca = Cena.Filho(f.gameObject, "Marcacao");
					Cena.Filho(marca, "particulas", typeof(ParticleEmitter));
					Cena.Filho(marca, "plane-baixo", typeof(ParticleEmitter));
					Cena.Obj("Botao" + t + j + "Back", typeof(UISlicedSprite));
					// Each label starts with the stage name. The loaded map replaces it with the
					// name and counter, e.g. "smallGigs 3/20".
					Cena.Label("Label" + t + j, f.fase);
				}
			// Stage data only for tiers 1, 2 and 6 and for training. Both stages of a tier share
			// one series. For example, small gig 3 is index 2: goal 250, cash 50, fans 30, XP 240.
			GameObject dados = Cena.Obj("pontosFases");
			pontosTier1 t1 = dados.AddComponent<pontosTier1>();
			t1.smallGigsSkill = t1.demoCDSkill = Serie(150, 50);
			t1.smallGigsDinheiro = t1.demoCDDinheiro = Inteiros(30, 10);
			t1.smallGigsFans = t1.demoCDFans = Inteiros(20, 5);
			t1.smallGigsLevel = t1.demoCDLevel = Inteiros(200, 20);
			pontosTier2 t2 = dados.AddComponent<pontosTier2>();
			t2.cityShowsSkill = t2.indieRecSkill = Serie(150, 50);
			t2.cityShowsDinheiro = t2.indieRecDinheiro = Inteiros(30, 10);
			t2.cityShowsFans = t2.indieRecFans = Inteiros(20, 5);
			t2.cityShowsLevel = t2.indieRecLevel = Inteiros(200, 20);
			pontosTier6 t6 = dados.AddComponent<pontosTier6>();
			t6.epicSolosSkill = t6.clashOfStarsSkill = Serie(150, 50);
			t6.epicSolosDinheiro = t6.clashOfStarsDinheiro = Inteiros(30, 10);
			t6.epicSolosFans = t6.clashOfStarsFans = Inteiros(20, 5);
			t6.epicSolosLevel = t6.clashOfStarsLevel = Inteiros(200, 20);
			pontosTraining treino = dados.AddComponent<pontosTraining>();
			// Training pays 45 cash in tier 1 and 90 XP. The map shows these when Botao12 is
			// chosen.
			treino.trainingDinheiroTier1 = 45;
			treino.trainingLevel = 90;
		};
		if (depoisDeOutraTela) Host.Scenes["Tiers"] = cena;
		else Host.Build("Tiers", cena);
	}

	static somaPontos Pontos() { return GameObject.Find("ObjPontos").GetComponent<somaPontos>(); }

	/// <summary>
	/// The host's errors are joined as the failure message, so a failing test lists them.
	/// </summary>
	static void SemErros() { Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors)); }

	/// <summary>A save past the tutorial, with the start values the first Play writes (volta) and the tier 1 counters given.</summary>
	static void SaveDaPartida(int smallGigs, int demoCD)
	{
		Guitarra(1);
		PlayerPrefs.SetInt("tutorial", 20);
		PlayerPrefs.SetInt("tier", 1);
		PlayerPrefs.SetInt("estamina", 10);
		// Every stage counter but clashOfStars starts at 1. The tier 1 counters are then set to
		// the given values. Elsewhere −1 marks a finished stage.
		foreach (string fase in Fases) if (fase != "clashOfStars") PlayerPrefs.SetInt(fase, 1);
		PlayerPrefs.SetInt("smallGigs", smallGigs);
		PlayerPrefs.SetInt("demoCD", demoCD);
	}

	[Fact]
	public void TheTiersMapShowsProgressLocksOtherTiersPricesTheStageAndJogarSpendsStaminaOnTheWayToTheGig()
	{
		// Small gig 3 and demo CD 2, with the guitar's 300 points and a full bar of 10 stamina.
		SaveDaPartida(3, 2);
		Tiers();
		Host.RunSeconds(1f);

		// Each label shows the counter against the stage's length: 20 small gigs and 7 demo CDs.
		Assert.Equal("smallGigs 3/20", Texto("Label11"));
		Assert.Equal("demoCD 2/7", Texto("Label14"));
		// Tier 2 is not reached yet, so its stage button takes no click and its label is hidden.
		Assert.False(GameObject.Find("Botao21").collider.enabled);
		Assert.False(Comp<UILabel>("Label21").enabled);
		Assert.True(GameObject.Find("Botao14").collider.enabled);

		// the map opens on the next small gig: goal 250 against 300 points is easy
		somaPontos pontos = Pontos();
		Assert.Equal("smallGigs", pontos.fase);
		Assert.Equal(250, pontos.skill);
		Assert.Equal(50, pontos.dinheiro);
		Assert.Equal(30, pontos.fans);
		Assert.Equal(240, pontos.level);
		Assert.Equal(1, pontos.nivel);
		// Goal 250 against 300 points gives a multiplier of 300/250 = 1.2 and difficulty level 1.
		Assert.Equal(300f / 250f, pontos.multiplier, 3);
		Assert.Equal("SMALL GIGS 3/20", Texto("NomeFase"));
		Assert.Equal("50", Texto("DinheiroFase"));

		Clica("Botao12");
		Host.RunSeconds(0.5f);
		Assert.Equal("Training", pontos.fase);
		Assert.Equal(45, pontos.dinheiro);
		Assert.Equal(90, pontos.level);
		Assert.Equal("EXTRA CASH", Texto("NomeFase"));

		Clica("Botao14");
		Host.RunSeconds(0.5f);
		Assert.Equal("demoCD", pontos.fase);
		// Demo CD 2 is index 1: goal 150 + 50 = 200 and cash 30 + 10 = 40.
		Assert.Equal(200, pontos.skill);
		Assert.Equal(40, pontos.dinheiro);

		// the demo CD is a boss stage: its story card comes before the gig
		Clica("Jogar");
		// Jogar spends one point, 10 → 9, and sets the next point about 400 s ahead (395–401
		// allows for timing).
		Assert.Equal(9, PlayerPrefs.GetInt("estamina"));
		DateTime cheia = DateTime.ParseExact(PlayerPrefs.GetString("estaminaTempo"), "dd/MM/yyyy-HH:mm:ss", null);
		Assert.InRange((cheia - DateTime.Now).TotalSeconds, 395, 401);
		Host.RunSeconds(2f);
		Assert.Equal("DEMO CD 2/7", Texto("FaseHistoria"));
		Assert.Equal("Demo CD 2: show them what you've got!", Texto("FraseHistoria"));
		// This gig is reached without the Loading scene.
		AteCena("GuitarUnity");
		Assert.Equal(new[] { "GuitarUnity" }, Host.LoadedScenes);
		SemErros();
	}

	[Fact]
	public void JogarWithAGuitarBelowTheTierOpensTheNotAllowedPromptAndWithoutStaminaTheStaminaPrompt()
	{
		// Both tier 1 stages are finished (−1), the save is in tier 2, and the map opens on the
		// city shows.
		SaveDaPartida(-1, -1);
		PlayerPrefs.SetInt("tier", 2);
		PlayerPrefs.SetInt("controleTier", 1);
		Tiers();
		Host.RunSeconds(1f);
		Assert.Equal("cityShows", Pontos().fase);

		Clica("Jogar");
		Host.RunSeconds(1f);
		// A tier 1 guitar in tier 2 opens the not-allowed prompt with the guitar's tier ("TOWN")
		// and the stage's tier ("BIG CITY"). No stamina is spent.
		Assert.Equal("Kramer Striker - TOWN", Texto("GuitaTextoGNA"));
		Assert.Equal("BIG CITY", Texto("EstagioTextoGNA"));
		Assert.Equal(10, PlayerPrefs.GetInt("estamina"));

		// With the guitar now matching the tier but no stamina, the stamina prompt opens and no
		// scene is loaded.
		GameObject.Find("KramerStrikerMiniatura").GetComponent<variaveisGuitarras>().tier = 2;
		PlayerPrefs.SetInt("estamina", 0);
		Clica("Jogar");
		Host.RunSeconds(2f);
		Assert.NotNull(GameObject.Find("PromptStamina"));
		Assert.Equal(0, PlayerPrefs.GetInt("estamina"));
		Assert.Empty(Host.LoadedScenes);
		SemErros();
	}

	/// <summary>The result screens (Ganhou / Perdeu) with a gig's result in somaPontos: stage counter 3 of smallGigs,
	/// reward 60 cash, 40 fans, 120 XP, 2000 points, 95 of 100 notes.</summary>
	static somaPontos Resultado(string cena, string fase, params Type[] tela)
	{
		Historias();
		Cena.Filho(Host.Prefab("UI/PromptPadrao"), "PromptBox");
		Cena.Filho(Host.Prefab("UI/PrecisaUpgrade"), "Ok", typeof(BoxCollider), typeof(precisaUpgrade));
		GameObject tentativa = Host.Prefab("UI/TentativaEspecial");
		foreach (string b in new[] { "Yes", "No" }) Cena.Filho(tentativa, b, typeof(BoxCollider), typeof(tentativaEspecial));
		Host.Build(cena, () => {
			Cena.Persistentes();
			Cena.Obj("Main Camera", tela);
			Cena.Obj("Camera");
			Cena.Obj("ObjMusica", typeof(AudioSource));
			foreach (string nome in new[] { "DinheiroValor", "BonusValor", "Total", "Fans", "TotalFans", "Fase", "LabelRetry", "LabelSpecialRetry", "LabelProHelp" }) Cena.Label(nome);
			foreach (string nome in new[] { "CorNivel", "LinhaPT", "Objetivo1", "Objetivo2", "Objetivo3", "Icone", "DestaqueSR" }) Cena.Obj(nome, typeof(UISprite));
			foreach (string nome in new[] { "BackgroundRetry", "BackgroundSpecialRetry", "BackgroundProHelp" }) Cena.Obj(nome, typeof(UISlicedSprite));
			foreach (string nome in new[] { "Flame1", "Flame2", "Flame3" }) Cena.Obj(nome, typeof(ParticleEmitter));
			foreach (string nome in new[] { "Guitarra", "PanelDisco", "PanelPontos", "Voce", "Venceu", "Perdeu", "Disco", "DiscoPerdeu", "TravaPerdeu", "ProHelp" }) Cena.Obj(nome);
			for (int i = 1; i <= 4; i++)
			{
				Cena.Obj("FaceContainer" + i);
				Cena.Obj("MeuPersonagemFace" + i, typeof(UITexture));
				Cena.Label("NomeFace" + i);
				Cena.Label("FansFace" + i);
			}
			Cena.Botao("Retry", typeof(jogarGP));
			Cena.Botao("SpecialRetry", typeof(abreTentativaEspecial));
		});
		// The result is written after the build, into the somaPontos the screen's scripts read
		// while the frames run.
		somaPontos pontos = Pontos();
		pontos.fase = fase; pontos.dinheiro = 60; pontos.fans = 40; pontos.level = 120;
		pontos.pontuacao = 2000; pontos.acertos = 95; pontos.possivel = 100;
		return pontos;
	}

	static Dictionary<string, object> Placar(string fans, string id, string nome)
	{
		// One entry shaped like a scores graph result: the score as a string, and a user with id
		// and name.
		return new Dictionary<string, object> { { "score", fans }, { "user", new Dictionary<string, object> { { "id", id }, { "name", nome } } } };
	}

	[Fact]
	public void WinningASmallGigPaysCashFansAndXPAdvancesTheStageAndPostsTheFans()
	{
		SaveDaPartida(3, 1);
		PlayerPrefs.SetInt("dinheiro", 100);
		CryptoPlayerPrefs.SetInt("fans", 1000);
		PlayerPrefs.SetInt("nivel", 500);
		// Logged in to both services, so the new fan count is posted to each.
		FacebookCombo.loginWithReadPermissions(new[] { "email" });
		PlayGameServices.authenticate();
		// Two friends come back for the scores request, filling two of the four face rows.
		Facebook.graphResults["YOUR_FACEBOOK_APP_ID/scores?limit=4"] = new Dictionary<string, object> { { "data", new List<object> {
			Placar("1040", "1", "Ana Lima"), Placar("900", "2", "Rui Costa") } } };
		Resultado("Ganhou", "smallGigs", typeof(telaVenceu), typeof(giraDiscoGanhou));
		NoBrasil(Host.Frame);
		Assert.Equal(new Color(0.8f, 0.1f, 0.1f, 1f), GameObject.Find("baseMiniatura").renderer.material.color);	// the saved colour, read on a pt-BR phone
		Host.RunSeconds(5f);

		// Cash 100 + 60 reward + 10 bonus = 170. Fans 1000 + 40 = 1040. XP 500 + 120 = 620. The
		// small gig counter goes 3 → 4.
		Assert.Equal(170, PlayerPrefs.GetInt("dinheiro"));
		Assert.Equal(1040, CryptoPlayerPrefs.GetInt("fans", 0));
		Assert.Equal(620, PlayerPrefs.GetInt("nivel"));
		Assert.Equal(4, PlayerPrefs.GetInt("smallGigs"));
		Assert.Equal(1, PlayerPrefs.GetInt("statsVitorias"));
		Assert.Equal(40, PlayerPrefs.GetInt("statsFans"));
		// The lifetime cash total counts the bonus too: 60 + 10 = 70.
		Assert.Equal(70, PlayerPrefs.GetInt("statsDinheiro"));
		// The stage label shows the gig just played (3/20), not the next one.
		Assert.Equal("SMALL GIGS 3/20", Texto("Fase"));
		Assert.Equal("60", Texto("DinheiroValor"));
		Assert.Equal("10", Texto("BonusValor"));
		Assert.Equal("170", Texto("Total"));
		Assert.Equal("1040", Texto("TotalFans"));
		Assert.Equal(Color.white, Comp<UISprite>("Objetivo2").color);
		Assert.NotNull(GameObject.Find("KramerStrikerMiniatura"));
		Assert.Contains("POST me/scores score=1040", Facebook.graphRequests);
		Assert.Equal(1040, Assert.Single(PlayGameServices.submittedScores).value);
		// The second row shows only the friend's first name and a score of 900. The third row,
		// with no entry, stays below full scale.
		Assert.Equal("Rui", Texto("NomeFace2"));
		Assert.Equal("900", Texto("FansFace2"));
		Assert.Equal(Vector3.one, GameObject.Find("FaceContainer2").transform.localScale);
		Assert.NotEqual(Vector3.one, GameObject.Find("FaceContainer3").transform.localScale);
		SemErros();
	}

	[Fact]
	public void WinningTheLastDemoCDClosesTheTierAndOnTheMapTheBannerMovesTheTierOn()
	{
		// Demo CD 7 is the last of 7, so winning it finishes tier 1.
		SaveDaPartida(8, 7);
		PlayerPrefs.SetInt("estrelas", 2);
		Resultado("Ganhou", "demoCD", typeof(telaVenceu));
		Host.RunSeconds(3f);
		Assert.Equal("Demo CD 7 done. The crowd wants more!", Texto("FraseHistoria"));
		Assert.Equal("DEMO CD 7/7", Texto("FaseHistoria"));
		Host.RunSeconds(5f);
		// The finished stage becomes −1, and controleTier 1 makes the map show the tier passed
		// banner.
		Assert.Equal(-1, PlayerPrefs.GetInt("demoCD"));
		Assert.Equal(1, PlayerPrefs.GetInt("controleTier"));

		// The map builder goes into Host.Scenes, and Application.LoadLevel builds it as if
		// arriving from the result screen.
		Tiers(true);
		Application.LoadLevel("Tiers");
		Host.RunSeconds(1f);
		Assert.Equal("DEMO CD 7/7", Texto("FasePT"));
		Assert.False(GameObject.Find("Botao14").collider.enabled);
		Assert.Equal("1", Texto("TotalAchievs"));
		Assert.Equal("cityShows", Pontos().fase);

		Clica("IrPT");
		// Moving on saves tier 2 and adds 5 stars (2 → 7), closes the banner and unlocks tier 2's
		// buttons.
		Assert.Equal(2, PlayerPrefs.GetInt("tier"));
		Assert.Equal(7, PlayerPrefs.GetInt("estrelas"));
		Assert.Null(GameObject.Find("PromptTiers"));
		Assert.True(GameObject.Find("Botao21").collider.enabled);
		Assert.True(Comp<UILabel>("Label24").enabled);

		// the map centres on Big City
		Host.RunSeconds(1f);
		Assert.Equal("Big City", Texto("NomeTier"));
		Assert.Equal("cityShows", Pontos().fase);
		// City shows counter 1 reads index 0: goal 150.
		Assert.Equal(150, Pontos().skill);
		SemErros();
	}

	[Fact]
	public void LosingPaysTheCappedConsolationTheUnpaidSpecialRetryGrantsNothingAndRepeatedNearMissesSuggestAnUpgrade()
	{
		SaveDaPartida(5, 2);
		PlayerPrefs.SetInt("dinheiro", 100);
		CryptoPlayerPrefs.SetInt("fans", 1000);
		PlayerPrefs.SetInt("nivel", 500);
		somaPontos pontos = Resultado("Perdeu", "smallGigs", typeof(telaPerdeu), typeof(giraDiscoPerdeu));
		// Reward 200 and two earlier losses on this stage.
		pontos.dinheiro = 200;
		pontos.derrotasFases = 2;
		NoBrasil(Host.Frame);
		Assert.Equal(new Color(0.8f, 0.1f, 0.1f, 1f), GameObject.Find("baseMiniatura").renderer.material.color);	// the saved colour, read on a pt-BR phone
		Host.RunSeconds(0.5f);

		// 7% of 200 is 14, over tier 1's cap of 6
		Assert.Equal(106, PlayerPrefs.GetInt("dinheiro"));
		Assert.Equal("6", Texto("DinheiroValor"));
		Assert.Equal(1001, CryptoPlayerPrefs.GetInt("fans", 0));
		Assert.Equal(508, PlayerPrefs.GetInt("nivel"));
		Assert.Equal(1, PlayerPrefs.GetInt("statsDerrotas"));
		Assert.Equal(6, PlayerPrefs.GetInt("statsDinheiro"));
		// A lost gig does not move the counter: the stage stays at 5/20.
		Assert.Equal("SMALL GIGS 5/20", Texto("Fase"));

		Clica("SpecialRetry");
		Host.Frame();
		// The special retry shows the custom guitar in place of the equipped one.
		Assert.NotNull(GameObject.Find("CustomRevengeXPF"));
		Clica("Yes");
		Host.Frames(2);
		// The unpaid request for spr001 leaves specialretry at 0, writes no "compra" key, and
		// closes the lock back to 0.001.
		Assert.Equal(new[] { "spr001" }, IAP.purchaseRequests);
		Assert.Equal(0, pontos.specialretry);
		Assert.False(PlayerPrefs.HasKey("compra"));
		Assert.Equal(new Vector3(0.001f, 0.001f, 0.001f), GameObject.Find("TravaPerdeu").transform.localScale);
		// tapped again while its prompt stands, the special retry opens a fresh one with its offer
		Clica("SpecialRetry");
		Host.Frame();
		Assert.NotNull(GameObject.Find("TentativaEspecial"));
		Clica("No");
		// No closes the prompt and brings back the equipped guitar's miniature.
		Host.RunSeconds(1f);
		Assert.Null(GameObject.Find("TentativaEspecial"));
		Assert.NotNull(GameObject.Find("KramerStrikerMiniatura"));

		// after two near misses, this third one (95% of the notes) early in tier 1 suggests an upgrade: the musicians' shop
		Host.RunSeconds(2f);
		// This loss raises derrotasFases from 2 to 3. Together with the 95% hit rate, it opens the
		// upgrade suggestion without loading a scene or spending stamina.
		Assert.Equal(3, pontos.derrotasFases);
		Assert.Equal("1001", Texto("TotalFans"));	// the counter (5 a step) stops at the fans held
		Assert.Equal(10, PlayerPrefs.GetInt("estamina"));
		Assert.Empty(Host.LoadedScenes);
		Clica("Ok");
		AteCena("LojaMusicos");
		// The upgrade suggestion goes to the musicians' shop through Loading.
		Assert.Equal(new[] { "Loading", "LojaMusicos" }, Host.LoadedScenes);
		SemErros();

		// a paid special retry from a lose screen with the stamina bar spends no stamina and goes to the gig
		Host.Scenes["Perdeu"] = () => {
			Cena.Obj("Stamina");
			for (int i = 1; i <= 10; i++) Cena.Filho(Cena.Obj("Stamina" + i, typeof(UISprite)), "Flame", typeof(ParticleEmitter));
			foreach (string nome in new[] { "TravaPerdeu", "Disco" }) Cena.Obj(nome);
			Cena.Botao("Retry", typeof(jogarGP));
			Cena.Botao("Yes", typeof(tentativaEspecial));
		};
		Application.LoadLevel("Perdeu");
		Host.Frame();
		// This time the purchase is paid: the gig loads and the stamina stays at 10.
		IAP.testPays = true;
		Clica("Yes");
		AteCena("GuitarUnity");
		Assert.Equal(10, PlayerPrefs.GetInt("estamina"));
		SemErros();
	}

	/// <summary>TelaPrincipal: the buttons, the guitar's miniature and power bars, the counters, the level bar and the stamina.</summary>
	static void TelaPrincipal()
	{
		// The level-up prompt. OkLevel closes it, and the test expects a star paid on the way.
		GameObject levelUp = Prefab("UI/PromptLevelUp", "PanelPontos", "EstrelaPLU", "LevelPLU");
		foreach (string nome in new[] { "Flame", "Flame1" }) Cena.Filho(levelUp, nome, typeof(ParticleEmitter));
		Cena.Filho(levelUp, "OkLevel", typeof(BoxCollider), typeof(passaLevel));
		Host.Prefab("UI/SugestaoUpgrades");
		Host.Build("TelaPrincipal", () => {
			Cena.Persistentes();
			Cena.Obj("BotaoVoltaAndroid", typeof(botaoVoltaAndroid));
			// miniaturaMedia places the guitar miniature and runs BarrasDePoder, which the test
			// restarts by name later.
			Cena.Obj("Main Camera", typeof(miniaturaMedia));
			Cena.Obj("Camera");
			foreach (string nome in new[] { "Balao", "LojaGuitas", "MinhasGuitas", "Musicos", "Instrumentos", "Equipe", "GoToPlay", "Stats", "Opcoes" })
				Cena.Botao(nome, typeof(UIButton), typeof(botoesTelaPrincipal));
			foreach (string nome in new[] { "BackgroundAchiev", "BackgroundLeader" }) Cena.Obj(nome, typeof(UISlicedSprite));
			foreach (string nome in new[] { "SetaJogar", "SetaUpgrade", "SetaInapp" }) Cena.Obj(nome, typeof(UISprite));
			foreach (string nome in new[] { "PanelPoderes", "GuitarraMiniatura", "Inapp" }) Cena.Obj(nome);
			foreach (string nome in new[] { "Estilo", "Som", "Facilidade", "Precisao" }) { Cena.Obj("Barra" + nome); Cena.Obj("Barra" + nome + "Extra"); }
			Cena.Label("Guitarra");
			Cena.Obj("UpgradeTxt", typeof(UILabel), typeof(nomeGuitaUpgrade));
			Cena.Obj("Dinheiro", typeof(UILabel), typeof(atualizaDinheiro));
			Cena.Obj("Estrelas", typeof(UILabel), typeof(atualizaEstrelas));
			Cena.Obj("FansBanda", typeof(UILabel), typeof(atualizaFans));
			Cena.Obj("NomeBanda", typeof(UILabel), typeof(atualizaNomeBanda));
			Cena.Obj("BarraLevel", typeof(atualizaLevel));
			Cena.Label("NumLevel");
			// Ten stamina icons: points held are white and missing ones grey.
			Cena.Obj("Stamina", typeof(atualizaStamina));
			for (int i = 1; i <= 10; i++) Cena.Obj("Stamina" + i, typeof(UISprite));
			Cena.Obj("Ponteiro", typeof(ponteiro));
		});
	}

	[Fact]
	public void TheMainScreenShowsTheGuitarTheCountersALevelUpWorthAStarStaminaBackAndGoesToTheTiersThroughLoading()
	{
		SaveDaPartida(5, 2);
		// Adhesive and pickup power for guitar slot 1, drawn in the extra power bars.
		PlayerPrefs.SetInt("poderAdesivos1", 6);
		PlayerPrefs.SetInt("poderCaptadores1", 12);
		PlayerPrefs.SetInt("dinheiro", 61234);
		PlayerPrefs.SetInt("estrelas", 7);
		CryptoPlayerPrefs.SetInt("fans", 5000);
		PlayerPrefs.SetString("nomeBanda", "Os Testes");
		PlayerPrefs.SetInt("nivel", 2500);
		PlayerPrefs.SetInt("controleLevel", 1);
		PlayerPrefs.SetInt("estamina", 5);
		// 1195 s to a full bar, just under three of the roughly 400 s points that Jogar sets on
		// the map. So 5 saved points become 7, with Stamina8 onward grey.
		PlayerPrefs.SetString("estaminaTempo", Daqui(20 * 60 - 5));
		PlayGameServices.authenticate();
		// One frame lets the Play Games sign-in finish before the screen is built.
		Host.Frame();
		TelaPrincipal();
		// Two losses in a row open the upgrade suggestion and reset the count to 0.
		Pontos().derrotas = 2;
		Host.RunSeconds(4f);

		Transform miniatura = GameObject.Find("GuitarraMiniatura").transform.Find("KramerStrikerMiniatura");
		Assert.Equal(new Vector3(1900f, 1900f, 1900f), miniatura.localScale);
		Assert.Equal("Kramer Striker", Texto("Guitarra"));
		Assert.Equal("UPGRADE KRAMER STRIKER", Texto("UpgradeTxt"));
		Assert.Equal(4f, GameObject.Find("BarraEstilo").transform.localScale.x);
		Assert.Equal(10f, GameObject.Find("BarraEstiloExtra").transform.localScale.x);
		Assert.Equal(8f, GameObject.Find("BarraSomExtra").transform.localScale.x);
		Assert.Equal("61234", Texto("Dinheiro"));
		Assert.Equal(new[] { "ACHIEVEMENT_ID_6" }, PlayGameServices.unlockedAchievements);
		Assert.Equal(1, PlayerPrefs.GetInt("contagemAchievs"));
		// two losses in a row: the upgrade suggestion
		Assert.NotNull(GameObject.Find("SugestaoUpgrades"));
		Assert.Equal(0, Pontos().derrotas);
		Assert.Equal("5000 fans", Texto("FansBanda"));
		Assert.Equal("Os Testes", Texto("NomeBanda"));
		Assert.Equal("2", Texto("NumLevel"));
		// 2500 XP is level 2, with the level bar at x scale 37.
		Assert.Equal(37f, GameObject.Find("BarraLevel").transform.localScale.x);

		// 20 minutes to a full bar: three of ten are still on their way
		Assert.Equal(7, PlayerPrefs.GetInt("estamina"));
		Assert.Equal(Color.white, Comp<UISprite>("Stamina7").color);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1f), Comp<UISprite>("Stamina8").color);

		Assert.Equal("2", Texto("LevelPLU"));
		Clica("OkLevel");
		Host.RunSeconds(1f);
		// The level-up pays one star (7 → 8), and controleLevel records level 2 as seen.
		Assert.Equal(8, PlayerPrefs.GetInt("estrelas"));
		Assert.Equal("8", Texto("Estrelas"));
		Assert.Null(GameObject.Find("PromptLevelUp"));
		Assert.Equal(2, PlayerPrefs.GetInt("controleLevel"));

		// at demo CD 3 the store suggestion opens with the bars; redrawn after a delivery, it stands at full size
		Host.Prefab("UI/SugestaoLoja");
		// Demo CD 3 opens the store suggestion with the power bars. Running BarrasDePoder a second
		// time, after the first run has ended, must leave it at full size.
		PlayerPrefs.SetInt("demoCD", 3);
		Comp<miniaturaMedia>("Main Camera").StartCoroutine("BarrasDePoder");
		Host.RunSeconds(1f);
		Comp<miniaturaMedia>("Main Camera").StartCoroutine("BarrasDePoder");
		Host.RunSeconds(1f);
		Assert.Equal(Vector3.one, GameObject.Find("SugestaoLoja").transform.localScale);

		Clica("GoToPlay");
		AteCena("Tiers");
		// Going to play passes through the Loading scene before the map.
		Assert.Equal(new[] { "Loading", "Tiers" }, Host.LoadedScenes);
		SemErros();
	}

	[Fact]
	public void AHardClashOfStarsAsksFirstThenShowsTheRivalBandAndGoesToTheGig()
	{
		SaveDaPartida(-1, -1);
		// Every stage is finished except those set below: epic solos 1 and clash of stars 9, in
		// tier 6.
		foreach (string fase in Fases) PlayerPrefs.SetInt(fase, -1);
		PlayerPrefs.SetInt("tier", 6);
		PlayerPrefs.SetInt("controleTier", 5);
		PlayerPrefs.SetInt("epicSolos", 1);
		PlayerPrefs.SetInt("clashOfStars", 9);
		PlayerPrefs.SetString("personagemJogador", "AMY");
		Cena.Filho(Host.Prefab("UI/FaseDificil"), "JogarDificil", typeof(BoxCollider), typeof(jogarDificil));
		Tiers();
		Host.RunSeconds(1f);
		// The player plays AMY. The clash button's character sprite is the rival, MICK.
		Assert.Equal("MICK", Comp<UISlicedSprite>("Botao64Personagem").spriteName);

		// goal 550 against 300 points
		Clica("Botao64");
		Host.RunSeconds(1f);
		Assert.Equal("clashOfStars", Pontos().fase);
		Assert.Equal(3, Pontos().nivel);
		// The miniature is raised to tier 6 so the not-allowed prompt stays shut.
		GameObject.Find("KramerStrikerMiniatura").GetComponent<variaveisGuitarras>().tier = 6;
		Clica("Jogar");
		// A hard stage first saves faseDificil and asks, spending nothing. JogarDificil then
		// spends the stamina point.
		Assert.Equal(1, PlayerPrefs.GetInt("faseDificil"));
		Assert.Equal(10, PlayerPrefs.GetInt("estamina"));

		Clica("JogarDificil");
		Assert.Equal(9, PlayerPrefs.GetInt("estamina"));
		Host.RunSeconds(2f);
		Assert.Equal("MICK", Comp<UISprite>("Adversario").spriteName);
		Assert.Equal("AMY", Comp<UISprite>("MeuPersonagem").spriteName);
		AteCena("GuitarUnity");
		// Unlike the demo CD, the clash goes through Loading after the rival card.
		Assert.Equal(new[] { "Loading", "GuitarUnity" }, Host.LoadedScenes);
		SemErros();
	}

	[Fact]
	public void TheTitleCoverSlidesItsThreePhotosIn()
	{
		Host.Build("Abertura", () => {
			Cena.Obj("Capa", typeof(capa));
			for (int i = 1; i <= 3; i++) Cena.Obj("Foto" + i);
		});
		// After 1.5 s the three photos must be at their final places: left, centre and right, the
		// outer two 20 units higher than the centre one.
		Host.RunSeconds(1.5f);
		Assert.Equal(new Vector3(-260, -440, 0), GameObject.Find("Foto1").transform.localPosition);
		Assert.Equal(new Vector3(0, -460, 0), GameObject.Find("Foto2").transform.localPosition);
		Assert.Equal(new Vector3(260, -440, 0), GameObject.Find("Foto3").transform.localPosition);
	}
}

// Jobs 17 to 23: the cash and stars store, free stars and rewarded videos, stamina and pro help, options, Facebook,
// achievements and stats, through the billing (IAP), ad (Heyzap), sign-in (Facebook) and Play Games stand-ins.
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using Xunit;

public class ServicosTests : GameTest
{
	/// <summary>
	/// Makes a clickable child: a BoxCollider next to the given script. Every button in these
	/// prefabs is built this way.
	/// </summary>
	static GameObject Botao(GameObject pai, string nome, Type script)
	{
		return Cena.Filho(pai, nome, typeof(BoxCollider), script);
	}

	/// <summary>A touch on a child by name, where several prompts carry buttons of the same name.</summary>
	static void Toca(string pai, string filho)
	{
		// The child is looked up under the found parent, not across the whole scene, so the right
		// prompt's button is hit when two prompts have one of the same name. If the parent is
		// missing, the member access on null throws before the assertion runs.
		Assert.True(Host.Click(GameObject.Find(pai).transform.Find(filho).gameObject), pai + "/" + filho + " did not take the click");
	}

	/// <summary>
	/// Used to check that a prompt has opened, or that it was destroyed when closed.
	/// </summary>
	static bool Existe(string nome) { return GameObject.Find(nome) != null; }

	/// <summary>
	/// Registers the shared UI/PromptPadrao prefab with its PromptBox child. After a prompt is
	/// closed, the tests check that no PromptPadrao remains.
	/// </summary>
	static void PromptPadrao() { Cena.Filho(Host.Prefab("UI/PromptPadrao"), "PromptBox"); }

	/// <summary>UI/PromptCash (one cash and one stars product), the bought banner and the not-enough-stars prompt that opens the store.</summary>
	static void LojaDinheiro()
	{
		// The shared prompt is registered next to the store prefabs, because the tests expect it
		// gone once the bought banner or the store closes.
		PromptPadrao();
		// The banner shown after a paid purchase. Its value label and icon are read back: "5000"
		// and the DINHEIRO sprite after the cash product.
		GameObject efetuada = Host.Prefab("UI/CompraEfetuada");
		Cena.Filho(efetuada, "ValorBanner", typeof(UILabel));
		Cena.Filho(efetuada, "NomeBanner", typeof(UILabel));
		Cena.Filho(efetuada, "IconeBanner", typeof(UISprite));
		Botao(efetuada, "FechaBanner", typeof(fechaBannerCompra));
		// Trava is the store's lock. After an unpaid stars tap its x scale rises above 1 at once,
		// and two frames later it falls below 0.01.
		GameObject loja = Host.Prefab("UI/PromptCash");
		Cena.Filho(loja, "Trava");
		Cena.Filho(loja, "Disco");
		Botao(loja, "FechaLoja", typeof(fechaLojaDinheiro));
		// Cash product: requested as csh01a, and a paid purchase adds 5000 to dinheiro and to
		// statsDinheiro.
		compraDinheiro d = Botao(loja, "Dinheiro1", typeof(compraDinheiro)).GetComponent<compraDinheiro>();
		d.idProduto = "csh01a"; d.dinheiro = 5000; d.nome = "Pile of cash";
		// Stars product: requested as gld01a, and a paid purchase adds 10 to estrelas and to
		// statsEstrelas.
		compraEstrelas e = Botao(loja, "Estrelas1", typeof(compraEstrelas)).GetComponent<compraEstrelas>();
		e.idProduto = "gld01a"; e.estrelas = 10; e.nome = "Handful of stars";
		// Yes and No share one script. Yes is expected to open PromptCash, and its name clashes
		// with other prompts' Yes buttons, hence Toca.
		GameObject semDinheiro = Host.Prefab("UI/DinheiroInsuficiente");
		Botao(semDinheiro, "Yes", typeof(abreLojaDinheiro));
		Botao(semDinheiro, "No", typeof(abreLojaDinheiro));
	}

	/// <summary>The main screen's free stars button with UI/PromptFree (four offers and the video clip) and a stamina video button.</summary>
	static Action TelaFree()
	{
		PromptPadrao();
		GameObject free = Host.Prefab("UI/PromptFree");
		// Four offers, each with its own button, background, value label and star icon, named
		// Free1 to Free4.
		for (int i = 1; i <= 4; i++)
		{
			Botao(free, "Free" + i, typeof(botoesFreeStars));
			Cena.Filho(free, "BackgroundF" + i, typeof(UISlicedSprite));
			Cena.Filho(free, "ValorFree" + i, typeof(UILabel));
			Cena.Filho(free, "EstrelaF" + i, typeof(UISprite));
		}
		// The video offer. Its background's red channel is read as 0.5 when the day's videos are
		// used up.
		Botao(free, "VideoClip", typeof(chartboostVideo));
		Cena.Filho(free, "VideoClipBackground", typeof(UISlicedSprite));
		Botao(free, "FechaFree", typeof(fechaFreeStars));
		// Three buttons share one script: Ver and Cancel in the watch prompt, and Cancel in the
		// refusal prompt. The refused test clicks Cancel with only the refusal prompt open.
		GameObject ver = Host.Prefab("UI/VideoVer");
		Botao(ver, "Ver", typeof(chartboostVideoBotoes));
		Botao(ver, "Cancel", typeof(chartboostVideoBotoes));
		Botao(Host.Prefab("UI/VideoVerNegado"), "Cancel", typeof(chartboostVideoBotoes));
		// Returned rather than built, so a test can hand it to Host.Build or store it in
		// Host.Scenes and have Application.LoadLevel rebuild the main screen later.
		return () => {
			Cena.Obj("Camera");
			Cena.Obj("ObjVideos", typeof(chartboostPrincipal));
			Cena.Botao("FreeStars", typeof(freeStars));
			Cena.Obj("PiscaFree", typeof(piscaFreeStars));
			Cena.Obj("Trava");
			Cena.Obj("DiscoTrava");
			Cena.Botao("VideoEnergia", typeof(energiaViaFacebook));
		};
	}

	static void PromptsFacebook()
	{
		PromptPadrao();
		// Connected, error and use-photo prompts. OkFace and OkErro close the first two.
		Botao(Host.Prefab("UI/ConectadoFacebook"), "OkFace", typeof(conectadoFacebook));
		Botao(Host.Prefab("UI/ErroFacebook"), "OkErro", typeof(erroFacebook));
		Host.Prefab("UI/UsarFotoFace");
		Host.Assets["UI/foto10"] = new TextAsset("foto");
		// The profile a "me" graph request returns. The connect test expects its id 1234 and its
		// name saved as IdFace and NomeFace. Setting the entry to null later makes the request
		// bring nothing back.
		Facebook.graphResults["me"] = new Dictionary<string, object> { { "id", "1234" }, { "name", "Ana" } };
	}

	/// <summary>Opcoes: language, sound, band name, Play Games and Facebook buttons with their labels.</summary>
	static Action Opcoes()
	{
		PromptsFacebook();
		GameObject nome = Host.Prefab("UI/MudaNome");
		Cena.Filho(nome, "LabelInput", typeof(UILabel));
		Botao(nome, "OkNome", typeof(mudaNomeBanda));
		// Tutorial step 20, the same value SaveDaPartida uses for a save past the tutorial.
		PlayerPrefs.SetInt("tutorial", 20);
		return () => {
			Cena.Persistentes();
			Cena.Obj("Camera");
			Cena.Obj("ObjMusica", typeof(AudioSource));
			// These three buttons share botoesOpcoes. Som toggles the sound, Convide opens the
			// band name prompt, and Pausa sends the pause message to all three.
			foreach (string b in new[] { "Idioma", "Som", "Convide" }) Cena.Botao(b, typeof(botoesOpcoes));
			// Texts filled through carregaTexto. The tests read TextoSom, TextoFace and LabelGPGS
			// from them.
			foreach (string l in new[] { "TextoSom", "TextoFace", "TextoIdioma", "TextoConvide", "OpTitulo", "LabelVoltar", "LabelGPGS" })
				Cena.Obj(l, typeof(UILabel), typeof(carregaTexto));
			// Plain labels. Banda is expected to show the new band name after the rename.
			foreach (string l in new[] { "IdiomaAtual", "GanhaDinheiro", "Banda" }) Cena.Label(l);
			Cena.Obj("GanhaIcone", typeof(UISprite));
			Cena.Obj("BackgroundOpt2", typeof(UISlicedSprite));
			Cena.Botao("BotaoGPGS", typeof(ConectaGPGS));
			Cena.Botao("FaceOpcoes", typeof(loginFacebook));
		};
	}

	/// <summary>Unity tells every script when the player leaves the game (here, for the band's Facebook page).</summary>
	static void Pausa()
	{
		// The message carries no argument. Two calls in a row test that the page reward is paid
		// only once.
		foreach (string b in new[] { "Idioma", "Som", "Convide" }) GameObject.Find(b).SendMessage("OnApplicationPause");
	}

	[Fact]
	public void TheStoreGrantsNothingUnpaidAndAddsCashOrStarsWhenPaid()
	{
		// No stars or cash key is set beforehand, so both start at 0.
		LojaDinheiro();
		Host.Build("TelaPrincipal", () => {
			Cena.Obj("Camera");
			Cena.Obj("ObjServicos", typeof(iniciaGC));
			Cena.Botao("Inapp", typeof(inApp), typeof(piscaInApp));
			Cena.Obj("AvisoAds");
		});
		// Two frames let the scene's scripts start before the first click.
		Host.Frames(2);
		Clica("Inapp");
		// 1.1 s gives the store time to open before its products are clicked.
		Host.RunSeconds(1.1f);

		// The store does not pay by default. The lock closes on the tap and reopens two frames
		// later with no stars and no "compra" key written.
		Clica("Estrelas1");
		Assert.True(GameObject.Find("Trava").transform.localScale.x > 1f);
		Host.Frames(2);
		Assert.True(GameObject.Find("Trava").transform.localScale.x < 0.01f);
		Assert.Equal(0, PlayerPrefs.GetInt("estrelas"));
		Assert.False(PlayerPrefs.HasKey("compra"));

		// From here on every purchase request is paid.
		IAP.testPays = true;
		Clica("Dinheiro1");
		Host.Frames(2);
		// 5000 from the cash product, counted both in the balance and in the lifetime total.
		Assert.Equal(5000, PlayerPrefs.GetInt("dinheiro"));
		Assert.Equal(5000, PlayerPrefs.GetInt("statsDinheiro"));
		Assert.Equal(1, PlayerPrefs.GetInt("compra"));
		Assert.Equal("5000", Texto("ValorBanner"));
		Assert.Equal("DINHEIRO", Comp<UISprite>("IconeBanner").spriteName);
		Clica("FechaBanner");
		// 0.6 s lets the banner's close finish before the shared prompt is checked.
		Host.RunSeconds(0.6f);
		Assert.False(Existe("PromptPadrao"));

		Clica("Estrelas1");
		Host.Frames(2);
		Assert.Equal(10, PlayerPrefs.GetInt("estrelas"));
		Assert.Equal(10, PlayerPrefs.GetInt("statsEstrelas"));
		// Every request is recorded in order, including the unpaid first one.
		Assert.Equal(new[] { "gld01a", "csh01a", "gld01a" }, IAP.purchaseRequests);

		Clica("FechaLoja");
		Assert.False(Existe("PromptCash"));
		Clica("Inapp");
		// Reopened after the store closed, the AvisoAds object must stay at x scale 0.
		Assert.Equal(0f, GameObject.Find("AvisoAds").transform.localScale.x);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ARewardedVideoPaysAStarAndAStaminaVideoBringsTheNextStaminaNearerOnce()
	{
		// Three stamina points, with the next point due 420 s from now in the dd/MM/yyyy-HH:mm:ss
		// form the game parses.
		PlayerPrefs.SetInt("estamina", 3);
		PlayerPrefs.SetString("estaminaTempo", DateTime.Now.AddSeconds(420).ToString("dd/MM/yyyy-HH:mm:ss"));
		PlayerPrefs.SetInt("volume", 1);
		Host.Build("TelaPrincipal", TelaFree());
		Host.Frames(2);
		Clica("FreeStars");
		Host.RunSeconds(1.1f);

		Clica("VideoClip");
		Clica("Ver");
		// Eight frames cover the ad, its reward and the prompt closing.
		Host.Frames(8);
		Assert.Equal(1, Heyzap.HZIncentivizedAd.shown);
		Assert.Equal(1, PlayerPrefs.GetInt("estrelas"));
		Assert.Equal(1, PlayerPrefs.GetInt("statsEstrelas"));
		Assert.Equal(1, PlayerPrefs.GetInt("viuVideos"));
		Assert.False(Existe("PromptPadrao"));
		// With volume 1 saved, the listener is left at 0.5 after the video.
		Assert.Equal(0.5f, AudioListener.volume);

		// sound off in Options: the video leaves the game silent
		PlayerPrefs.SetInt("volume", 0);
		AudioListener.volume = 0f;
		Clica("FechaFree");
		// The stamina video needs no prompt. Its button is on the main screen.
		Clica("VideoEnergia");
		Host.Frames(8);
		string tempo = PlayerPrefs.GetString("estaminaTempo");
		double falta = (DateTime.ParseExact(tempo, "dd/MM/yyyy-HH:mm:ss", null) - DateTime.Now).TotalSeconds;
		// The next point moves from about 420 s to between 15 and 21 s away. The range leaves
		// slack for frame timing.
		Assert.InRange(falta, 15, 21);
		// Ten more frames must not apply the reward a second time: the saved time stays the same,
		// and no star is added by this video.
		Host.Frames(10);
		Assert.Equal(2, Heyzap.HZIncentivizedAd.shown);
		Assert.Equal(tempo, PlayerPrefs.GetString("estaminaTempo"));
		Assert.Equal(1, PlayerPrefs.GetInt("estrelas"));
		// The saved volume of 0 is kept through the video.
		Assert.Equal(0f, AudioListener.volume);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheThirdVideoOfADayIsRefusedAndANewDayAllowsVideosAgain()
	{
		// One click today, stored with DateTime.ToString's default format, together with two
		// videos seen make this the day's third.
		PlayerPrefs.SetString("cliqueVideo", DateTime.Now.ToString());
		PlayerPrefs.SetInt("viuVideos", 2);
		Host.Build("TelaPrincipal", TelaFree());
		Host.Frames(2);
		Clica("FreeStars");
		Host.RunSeconds(1.1f);
		// The video offer is drawn dimmed (red 0.5) before it is tapped.
		Assert.Equal(0.5f, Comp<UISlicedSprite>("VideoClipBackground").color.r);
		Clica("VideoClip");
		// Only the refusal prompt opens. Its Cancel closes it.
		Assert.False(Existe("Ver"));
		Clica("Cancel");
		Host.RunSeconds(0.6f);

		// The last click is moved to yesterday, so reopening the prompt resets the day's count to
		// 0.
		PlayerPrefs.SetString("cliqueVideo", DateTime.Now.AddDays(-1).ToString());
		Clica("FechaFree");
		Clica("FreeStars");
		Host.RunSeconds(1.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("viuVideos"));
		Clica("VideoClip");
		Assert.True(Existe("Ver"));
	}

	[Fact]
	public void StarsBuyFullStaminaAndProHelpAndTooFewStarsSpendNothing()
	{
		// Eight stars: enough for full stamina (5) and for the 3-star pack, but not for the 5-star
		// one afterwards.
		PlayerPrefs.SetInt("estrelas", 8);
		PlayerPrefs.SetInt("estamina", 2);
		LojaDinheiro();
		GameObject stamina = Host.Prefab("UI/PromptStamina");
		// The stamina buttons sit two levels down, under PromptBox/CompraStamina.
		GameObject compra = Cena.Filho(Cena.Filho(stamina, "PromptBox"), "CompraStamina");
		Botao(compra, "Yes", typeof(compraStamina));
		Botao(compra, "No", typeof(compraStamina));
		GameObject ajuda = Host.Prefab("UI/PromptAjuda");
		ajuda.AddComponent<valorAjudaProfissional>();
		// TotalAjuda is built from text gameplay14 and the saved pro help count. It shows "0 PRO
		// HELPS" at first and "5 PRO HELPS" after the 5-help pack.
		Cena.Filho(ajuda, "TotalAjuda", typeof(UILabel), typeof(carregaTexto), typeof(atualizaAjuda)).GetComponent<carregaTexto>().qualID = "gameplay14";
		Cena.Filho(ajuda, "Item1", typeof(UILabel));
		Cena.Filho(ajuda, "Item2", typeof(UILabel));
		for (int i = 1; i <= 2; i++)
		{
			GameObject pacote = Botao(ajuda, "Pacote" + i, typeof(variaveisAjuda));
			// Pack 1 costs 3 stars for 5 helps, and pack 2 costs 5 stars for 9. Each opens
			// CompraAjuda through its PromptPadrao component.
			pacote.GetComponent<variaveisAjuda>().valor = i == 1 ? 3 : 5;
			pacote.GetComponent<variaveisAjuda>().quantidade = i == 1 ? 5 : 9;
			pacote.AddComponent<PromptPadrao>().qualPrompt = "CompraAjuda";
		}
		GameObject compraAjuda = Host.Prefab("UI/CompraAjuda");
		// PrecoCompra is expected to show the chosen pack's price: "5" for pack 2.
		Cena.Filho(compraAjuda, "PrecoCompra", typeof(UILabel), typeof(valorAjudaProfissional));
		Botao(compraAjuda, "Yes", typeof(compraAjuda));
		Botao(compraAjuda, "No", typeof(compraAjuda));
		Host.Build("TelaPrincipal", () => {
			Cena.Persistentes();
			Cena.Obj("Camera");
			Cena.Botao("Stamina", typeof(abrePromptStamina));
			Cena.Botao("Ajuda", typeof(promptAjuda));
		});
		Host.Frames(2);

		Clica("Stamina");
		Host.RunSeconds(1.1f);
		Clica("Yes");
		// 8 − 5 = 3 stars are taken at once. The stamina becomes 10 only after the 1.2 s wait.
		Assert.Equal(3, PlayerPrefs.GetInt("estrelas"));
		Host.RunSeconds(1.2f);
		Assert.Equal(10, PlayerPrefs.GetInt("estamina"));
		Assert.False(Existe("PromptStamina"));

		Clica("Ajuda");
		Host.RunSeconds(1.1f);
		Assert.Equal("0 PRO HELPS", Texto("TotalAjuda"));
		Clica("Pacote2");
		Host.Frames(2);
		Assert.Equal("5", Texto("PrecoCompra"));
		Clica("Yes");
		Host.RunSeconds(0.5f);
		// Pack 2 needs 5 stars against 3 held, so the not-enough prompt opens and nothing is
		// spent.
		Assert.True(Existe("DinheiroInsuficiente"));
		Assert.Equal(3, PlayerPrefs.GetInt("estrelas"));
		// Several prompts have a "Yes" button, so this one is hit under DinheiroInsuficiente.
		Toca("DinheiroInsuficiente", "Yes");
		Assert.True(Existe("PromptCash"));
		Clica("FechaLoja");
		// Closing the store also leaves no shared prompt and no not-enough prompt.
		Assert.False(Existe("PromptPadrao") || Existe("DinheiroInsuficiente") || Existe("PromptCash"));

		Clica("Pacote1");
		Host.Frames(2);
		Clica("Yes");
		Host.RunSeconds(1.2f);
		// Pack 1's 3 stars take the balance from 3 to 0 and add 5 pro helps. The label is redrawn
		// and rl14 is set to 1.
		Assert.Equal(0, PlayerPrefs.GetInt("estrelas"));
		Assert.Equal(5, PlayerPrefs.GetInt("ajudaPro"));
		Assert.Equal("5 PRO HELPS", Texto("TotalAjuda"));
		Assert.Equal(1, PlayerPrefs.GetInt("rl14"));
		Assert.False(Existe("PromptPadrao"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OptionsTurnTheSoundOffAndOnRenameTheBandAndSignInAndOutOfPlayGames()
	{
		PlayerPrefs.SetString("nomeBanda", "Os Velhos");
		Host.Build("Opcoes", Opcoes());
		Host.Frames(2);
		// Without a saved volume the screen starts as sound on and signed out of Play Games.
		Assert.Equal("SOUND ON", Texto("TextoSom"));
		Assert.Equal("SIGN IN PLAY GAMES", Texto("LabelGPGS"));

		Clica("Som");
		// Turning the sound off saves 0 and silences both the listener and the music source.
		Assert.Equal(0, PlayerPrefs.GetInt("volume"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0f, Comp<AudioSource>("ObjMusica").volume);
		Assert.Equal("SOUND OFF", Texto("TextoSom"));
		Clica("Som");
		Assert.Equal(1, PlayerPrefs.GetInt("volume"));
		// Turning it back on saves 1 and restores the listener to 0.5.
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Equal("SOUND ON", Texto("TextoSom"));

		Clica("Convide");
		Host.Frames(2);
		// The rename prompt opens holding the saved name. The new name is typed straight into its
		// label.
		Assert.Equal("Os Velhos", Texto("LabelInput"));
		Comp<UILabel>("LabelInput").text = "Os Novos";
		Clica("OkNome");
		Host.RunSeconds(0.6f);
		Assert.Equal("Os Novos", PlayerPrefs.GetString("nomeBanda"));
		Assert.Equal("Os Novos", Texto("Banda"));
		Assert.False(Existe("PromptPadrao"));

		Clica("BotaoGPGS");
		Host.Frame();
		// Sign-in completes after one frame. Sign-out, the second tap, is checked without waiting.
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal("SIGN OUT PLAY GAMES", Texto("LabelGPGS"));
		Clica("BotaoGPGS");
		Assert.False(PlayGameServices.isSignedIn());
		Assert.Equal("SIGN IN PLAY GAMES", Texto("LabelGPGS"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheFacebookPageRewardOfOptionsIsPaidOnceAndFreeStarsKnowsIt()
	{
		Host.Build("Opcoes", Opcoes());
		Host.Frames(2);
		// Two pauses in a row: the 10 cash page reward is paid once, and the reward icon is then
		// hidden.
		Pausa();
		Pausa();
		Assert.Equal(10, PlayerPrefs.GetInt("dinheiro"));
		Assert.False(Comp<UISprite>("GanhaIcone").enabled);

		Host.Scenes["TelaPrincipal"] = TelaFree();
		Application.LoadLevel("TelaPrincipal");
		Host.Frames(2);
		Clica("FreeStars");
		Host.RunSeconds(1.1f);
		// On the main screen the free stars prompt no longer lets Free2 take a click, because the
		// reward is already paid.
		Assert.False(Host.Click("Free2"));

		// A fresh builder is stored so Application.LoadLevel rebuilds Options. A third pause must
		// still leave the cash at 10.
		Host.Scenes["Opcoes"] = Opcoes();
		Application.LoadLevel("Opcoes");
		Host.Frames(2);
		Assert.False(Comp<UISprite>("GanhaIcone").enabled);
		Pausa();
		Assert.Equal(10, PlayerPrefs.GetInt("dinheiro"));
	}

	[Fact]
	public void ConnectingFacebookSavesTheIdPaysTheRewardAndDisconnectingClearsIt()
	{
		Host.Build("Opcoes", Opcoes());
		Host.Frames(2);
		Assert.Equal("CONNECT FACEBOOK", Texto("TextoFace"));

		Clica("FaceOpcoes");
		// Three frames cover the login, the profile request and the photo post.
		Host.Frames(3);
		Assert.Equal("1234", PlayerPrefs.GetString("IdFace"));
		Assert.Equal("Ana", PlayerPrefs.GetString("NomeFace"));
		Assert.Equal("LOG OUT FACEBOOK", Texto("TextoFace"));
		Assert.True(Existe("ConectadoFacebook"));
		Assert.Contains("POST me/photos", Facebook.graphRequests);

		Clica("OkFace");
		Host.RunSeconds(0.6f);
		// Confirming the connection pays 1 star and sets ganhouFace and rl11 to 1, then offers to
		// use the profile photo.
		Assert.Equal(1, PlayerPrefs.GetInt("estrelas"));
		Assert.Equal(1, PlayerPrefs.GetInt("ganhouFace"));
		Assert.Equal(1, PlayerPrefs.GetInt("rl11"));
		Assert.True(Existe("UsarFotoFace"));

		// A tap while connected logs out, invalidates the session, deletes IdFace and restores the
		// label.
		Clica("FaceOpcoes");
		Assert.False(FacebookCombo.isSessionValid());
		Assert.False(PlayerPrefs.HasKey("IdFace"));
		Assert.Equal("CONNECT FACEBOOK", Texto("TextoFace"));
		Assert.Empty(Host.Errors);

		// connecting again on the same screen saves the id again
		Clica("FaceOpcoes");
		Host.Frames(3);
		Assert.Equal("1234", PlayerPrefs.GetString("IdFace"));

		// a profile request that brings nothing back stores nothing and breaks nothing
		Clica("FaceOpcoes");
		Facebook.graphResults["me"] = null;
		Clica("FaceOpcoes");
		Host.Frames(3);
		Assert.False(PlayerPrefs.HasKey("IdFace"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void WithoutANetworkOrWhenRefusedFacebookShowsTheErrorAndAPaidRewardIsNotPaidAgain()
	{
		// The reward is marked as already paid, so the reward icon starts hidden and no star may
		// be added later.
		PlayerPrefs.SetInt("ganhouFace", 1);
		PromptsFacebook();
		Host.Build("TelaPrincipal", () => {
			Cena.Persistentes();
			Cena.Obj("Camera");
			// The main screen's Facebook object, with its own login button, background and reward
			// labels.
			Cena.Obj("ObjFace", typeof(iniciaFacebook), typeof(controlaFacebook));
			Cena.Botao("BotaoFace", typeof(UIButton), typeof(loginFacebook));
			Cena.Obj("FundoFace", typeof(UISprite));
			Cena.Obj("GanhaIcone", typeof(UISprite));
			Cena.Label("FraseFace");
			Cena.Label("GanhaMoedas");
		});
		Host.Frames(2);
		Assert.False(Comp<UISprite>("GanhaIcone").enabled);

		// With no network the error prompt opens within one frame.
		Host.Reachability = NetworkReachability.NotReachable;
		Clica("BotaoFace");
		Host.Frame();
		Assert.True(Existe("ErroFacebook"));
		Clica("OkErro");
		Host.RunSeconds(0.6f);
		Assert.False(Existe("PromptPadrao"));

		Host.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// The login is refused: the error prompt again, and no id saved.
		FacebookCombo.testRefuses = true;
		Clica("BotaoFace");
		Host.Frames(2);
		Assert.True(Existe("ErroFacebook"));
		Assert.False(PlayerPrefs.HasKey("IdFace"));
		Clica("OkErro");
		Host.RunSeconds(0.6f);

		FacebookCombo.testRefuses = false;
		Clica("BotaoFace");
		Host.Frames(3);
		Clica("OkFace");
		Host.RunSeconds(0.6f);
		// A successful login after the reward was paid leaves the stars at 0 and disables the
		// login button.
		Assert.Equal(0, PlayerPrefs.GetInt("estrelas"));
		Assert.False(Comp<UIButton>("BotaoFace").isEnabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AchievementsShowLockedReadyAndCollectedRowsAndAReadyOnePaysOnce()
	{
		// Per-achievement state read by the rows: rl01 2 (collected), rl02 1 (ready to collect),
		// and every other row unset (locked).
		PlayerPrefs.SetInt("rl01", 2);
		PlayerPrefs.SetInt("rl02", 1);
		PlayerPrefs.SetInt("contagemAchievs", 1);
		GameObject prompt = Host.Prefab("UI/PromptAchievements");
		prompt.AddComponent<carregaAchievements>();
		// 29 rows coded 01 to 29. Row i pays 100·i cash and one star, so row 02 pays 200.
		for (int i = 1; i <= 29; i++)
		{
			string c = i.ToString("00");
			Cena.Filho(prompt, "Feito" + c, typeof(UILabel), typeof(carregaTexto));
			foreach (string l in new[] { "ColetarTexto", "Valor", "NomeAchiev", "MoralAchiev" }) Cena.Filho(prompt, l + c, typeof(UILabel));
			foreach (string s in new[] { "FeitoFundo", "ColetarFundo" }) Cena.Filho(prompt, s + c, typeof(UISlicedSprite));
			Cena.Filho(prompt, "Piscante" + c, typeof(UISprite));
			coletarAchievements coletar = Botao(prompt, "Coletar" + c, typeof(coletarAchievements)).GetComponent<coletarAchievements>();
			coletar.qualAchiev = c; coletar.valor = 100 * i; coletar.estrelas = 1;
		}
		Botao(prompt, "VoltaAchivements", typeof(abreAchievements));
		Botao(prompt, "GameCenter", typeof(abreGameCenter));
		Host.Build("TelaPrincipal", () => {
			Cena.Persistentes();
			Cena.Obj("Camera");
			Cena.Botao("Achievements", typeof(abreAchievements));
			Cena.Botao("PlanoControle");
			Cena.Label("TotalAchievs", "1");
			Cena.Obj("Notificacao", typeof(UISprite));
		});
		Host.Frames(2);
		Clica("Achievements");
		Host.RunSeconds(1.1f);
		// Row 03 is locked: no collider and no blink. Row 02 blinks as ready. Row 01 is collected:
		// no collider, and its name is dimmed to red 0.5.
		Assert.False(GameObject.Find("Coletar03").collider.enabled);
		Assert.False(Comp<UISprite>("Piscante03").enabled);
		Assert.True(Comp<UISprite>("Piscante02").enabled);
		Assert.False(GameObject.Find("Coletar01").collider.enabled);
		Assert.Equal(0.5f, Comp<UILabel>("NomeAchiev01").color.r);

		Clica("Coletar02");
		// After collecting, the same button no longer takes a click.
		Assert.False(Host.Click("Coletar02"));
		Assert.Equal(200, PlayerPrefs.GetInt("dinheiro"));
		Assert.Equal(1, PlayerPrefs.GetInt("estrelas"));
		// Collecting moves rl02 from 1 to 2 and relabels the row COLLECTED.
		Assert.Equal(2, PlayerPrefs.GetInt("rl02"));
		Assert.Equal("COLLECTED", Texto("Feito02"));

		// A previous authorization lets the GameCenter button sign in within one frame.
		PlayGameServices.testAuthorizedBefore();
		Clica("GameCenter");
		Host.Frame();
		Assert.True(PlayGameServices.isSignedIn());

		Clica("VoltaAchivements");
		Host.Frame();
		Assert.False(Existe("PromptAchievements"));
		// After the prompt closes, the main screen's count is blank and its notification is
		// hidden.
		Assert.Equal("", Texto("TotalAchievs"));
		Assert.False(Comp<UISprite>("Notificacao").enabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void StatsShowTheSavedTotalsAndThePlayersRankOnceSignedInToPlayGames()
	{
		// the main screen signs in to Play Games; the board holds another player's score above the player's
		Host.Build("TelaPrincipal", () => Cena.Obj("ObjServicos", typeof(iniciaGC)));
		Host.Frames(2);
		// Another player's 9000 is placed on the board, above the 5000 submitted for the player.
		PlayGameServices.submittedScores.Add(new GPGScore { leaderboardId = "YOUR_LEADERBOARD_ID", playerId = "outro", value = 9000 });
		PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", 5000, "");
		PlayerPrefs.SetInt("guitarraEmUso", 1);
		// Skill is the equipped guitar's points plus the vocals: 40 + 25 = 65.
		PlayerPrefs.SetInt("pontosGuitarra1", 40);
		PlayerPrefs.SetInt("vocaisPontos", 25);
		PlayerPrefs.SetInt("quantidadeGuitarras", 2);
		PlayerPrefs.SetInt("dinheiro", 1500);
		PlayerPrefs.SetInt("statsDinheiro", 9000);
		PlayerPrefs.SetInt("estrelas", 4);
		PlayerPrefs.SetInt("statsEstrelas", 12);
		// Fans are stored through CryptoPlayerPrefs, while the other counters use plain
		// PlayerPrefs.
		CryptoPlayerPrefs.SetInt("fans", 300);
		PlayerPrefs.SetInt("statsFans", 800);
		PlayerPrefs.SetInt("nivel", 3500);
		PlayerPrefs.SetInt("statsVitorias", 7);
		PlayerPrefs.SetInt("statsDerrotas", 2);
		PlayerPrefs.SetInt("statsVitoriasMP", 1);
		string[] labels = { "TotalGuitars", "Skill", "Cash", "TotalCash", "Stars", "TotalStars", "Fans", "TotalFans", "Level", "GamesWon", "GamesLost", "MPGamesWon", "MPGamesLost" };
		Host.Build("Stats", () => {
			Cena.Persistentes();
			Cena.Obj("Main Camera", typeof(carregaStats));
			foreach (string l in labels) Cena.Label(l);
			Cena.Label("Ranking");
		});
		Host.Frames(2);
		// Expected texts line up with the label array. Level is 3 for 3500 XP. MPGamesLost is 0,
		// with no key set.
		Assert.Equal(new[] { "2", "65", "1500", "9000", "4", "12", "300", "800", "3", "7", "2", "1", "0" }, Array.ConvertAll(labels, Texto));
		// One score above the player's puts the rank at 2nd.
		Assert.Equal("2nd", Texto("Ranking"));
	}
}

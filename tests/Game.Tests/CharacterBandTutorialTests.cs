// Jobs 2, 4 and 16: choosing a character (or the Facebook photo), the tutorial chain from a fresh save, and My Band.
using System;
using UnityEngine;
using Xunit;
using Prime31;

public class CharacterBandTutorialTests : GameTest
{
	/// <summary>
	/// Each button is named as the character it saves to personagemJogador.
	/// </summary>
	static readonly string[] Personagens = { "AMY", "AXL", "AVRIL", "DAVE", "IAN", "JAPA", "LENNY", "KURT", "MICK" };

	/// <summary>EscolhePersonagem: qualPersonagem on the "Camera" and on each character button, named as the character.</summary>
	static void EscolhePersonagem()
	{
		Cena.Obj("Camera", typeof(qualPersonagem));
		foreach (string p in Personagens) Cena.Botao(p, typeof(qualPersonagem));
		Cena.Label("usarFotoFace");
	}

	/// <summary>UI/PromptPadrao with its PromptBox, and UI/&lt;nome&gt; holding the given buttons with the given script.</summary>
	static void Prompt(string nome, Type script, params string[] botoes)
	{
		// Buttons are made as children of the UI/<nome> prefab, each with a BoxCollider and the
		// given script.
		Cena.Filho(Host.Prefab("UI/PromptPadrao"), "PromptBox");
		GameObject p = Host.Prefab("UI/" + nome);
		foreach (string b in botoes) Cena.Filho(p, b, typeof(BoxCollider), script);
	}

	/// <summary>MinhaBanda: the band's slot buttons, the owned guitars (each with the PromptPadrao that opens UI/UsarGuitarra), the way back.</summary>
	static void MinhaBanda()
	{
		Cena.Obj("Main Camera", typeof(carregaMinhaBanda));
		Cena.Obj("Camera");
		Cena.Obj("SetaVolta", typeof(UISprite));
		Cena.Botao("VoltaMinhaBanda", typeof(volta));
		foreach (string b in new[] { "BotaoVocal", "BotaoBaixista", "BotaoBaterista", "BotaoAmplificador", "BotaoBaixo", "BotaoBateria", "BotaoPedal", "BotaoEmpresario", "BotaoProdutor" })
			Cena.Botao(b, typeof(botoesMinhaBanda));
		Cena.Botao("BotaoRoadie", typeof(botoesMinhaBanda), typeof(UISprite), typeof(atualizaRoadie));
		// The guitar count is read when the scene is built, so Guitarra must run before; a count
		// of 0 gives no guitar buttons.
		for (int i = 1; i <= PlayerPrefs.GetInt("quantidadeGuitarras"); i++)
			Cena.Botao("MinhaGuitarra" + i, typeof(carregaMinhaBanda), typeof(UILabel), typeof(PromptPadrao)).GetComponent<PromptPadrao>().qualPrompt = "UsarGuitarra";
	}

	/// <summary>
	/// n also becomes quantidadeGuitarras, so call it in order 1, 2, ...; calling 2 then 1 leaves
	/// one guitar.
	/// </summary>
	static void Guitarra(int n, string nome, string nomeJogo, int pontos)
	{
		PlayerPrefs.SetInt("quantidadeGuitarras", n);
		PlayerPrefs.SetString("nomeGuitarra" + n, nome);
		PlayerPrefs.SetString("nomeJogoGuitarra" + n, nomeJogo);
		PlayerPrefs.SetInt("pontosGuitarra" + n, pontos);
		PlayerPrefs.SetInt("entregaGuitarra" + n, 1);
	}

	static somaPontos Pontos { get { return GameObject.Find("ObjPontos").GetComponent<somaPontos>(); } }

	static int Tutorial { get { return PlayerPrefs.GetInt("tutorial"); } }

	[Fact]
	public void PickingACharacterOnAFreshSaveSavesItAndGoesThroughLoadingToTheFirstGig()
	{
		Host.Build("EscolhePersonagem", () => { Cena.Persistentes(); EscolhePersonagem(); });
		Host.Frames(2);

		Clica("KURT");
		// The choice is saved at the click, before any scene changes.
		Assert.Equal("KURT", PlayerPrefs.GetString("personagemJogador"));
		AteCena("GuitarUnity");
		Assert.Equal(new[] { "Loading", "GuitarUnity" }, Host.LoadedScenes);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AfterConnectingFacebookUsingMyPhotoSavesFACEBOOK()
	{
		Prompt("UsarFotoFace", typeof(usarMinhaFotoFacebook), "Use", "Cancel");
		Host.Build("EscolhePersonagem", () => {
			Cena.Persistentes();
			EscolhePersonagem();
			// the prompt loginFacebook opened once the sign-in answered
			GameObject box = Cena.Filho(Cena.Obj("PromptPadrao"), "PromptBox");
			Cena.Filho(Cena.Filho(box, "ConectadoFacebook"), "OK", typeof(BoxCollider), typeof(conectadoFacebook));
		});
		// The login answers through sessionOpenedEvent on a later frame, hence the frames that
		// follow.
		FacebookCombo.loginWithReadPermissions(new[] { "email" });
		Host.Frames(2);

		Clica("OK");
		Host.RunSeconds(1f);
		Assert.Equal(1, PlayerPrefs.GetInt("estrelas"));
		Assert.NotNull(GameObject.Find("UsarFotoFace"));

		Clica("Use");
		AteCena("GuitarUnity");
		Assert.Equal("FACEBOOK", PlayerPrefs.GetString("personagemJogador"));
		Assert.Equal(new[] { "Loading", "GuitarUnity" }, Host.LoadedScenes);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MyBandSlotOpensItsShopComesBackAndUseEquipsTheChosenGuitar()
	{
		PlayerPrefs.SetInt("tutorial", 18);
		Guitarra(1, "GibsonSG", "Gibson SG", 30);
		Guitarra(2, "KramerStriker", "Kramer Striker", 45);
		PlayerPrefs.SetInt("guitarraEmUso", 1);
		PlayerPrefs.SetString("roadiesEmUso", "joe");
		Prompt("UsarGuitarra", typeof(usarGuitarra), "Use", "Cancel");
		Host.Scenes["MinhaBanda"] = MinhaBanda;
		Host.Scenes["LojaMusicos"] = () => Cena.Botao("VoltaLojaMusicos", typeof(volta));
		Host.Build("MinhaBanda", () => { Cena.Persistentes(); MinhaBanda(); });
		Host.Frames(2);
		Assert.Equal("Kramer Striker", Texto("MinhaGuitarra2"));
		// The guitar in use (1) is the one whose button is off.
		Assert.False(GameObject.Find("MinhaGuitarra1").collider.enabled);
		// The roadie in use, "joe", shows as the sprite "JOE".
		Assert.Equal("JOE", Comp<UISprite>("BotaoRoadie").spriteName);

		Clica("BotaoVocal");
		AteCena("LojaMusicos");
		Assert.Equal(1, Comp<telaLoading>("ObjTelaLoading").minhaBanda);
		Clica("VoltaLojaMusicos");
		AteCena("MinhaBanda");
		// Each trip to and from the shop passes through Loading.
		Assert.Equal(new[] { "Loading", "LojaMusicos", "Loading", "MinhaBanda" }, Host.LoadedScenes);

		// MinhaBanda was built again from the prefs; its buttons need frames before they take
		// clicks.
		Host.Frames(2);
		Clica("MinhaGuitarra2");
		Host.Frames(2);
		Clica("Use");
		Host.RunSeconds(1f);
		Assert.Equal(2, PlayerPrefs.GetInt("guitarraEmUso"));
		// Using guitar 2 copies its pontosGuitarra2 (45) into somaPontos, turns its button off,
		// turns guitar 1's back on and closes the prompt.
		Assert.Equal(45, Pontos.pontosGuitarra);
		Assert.True(GameObject.Find("MinhaGuitarra1").collider.enabled);
		Assert.False(GameObject.Find("MinhaGuitarra2").collider.enabled);
		Assert.Null(GameObject.Find("PromptPadrao"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheTutorialChainFromAFreshSaveMovesThroughTheScreensAndNamesTheBand()
	{
		GameObject p = Host.Prefab("UI/PromptTutorial");
		foreach (string l in new[] { "Titulo", "Frase" }) Cena.Filho(p, l, typeof(UILabel), typeof(carregaTexto));
		Cena.Filho(p, "OK", typeof(BoxCollider), typeof(botaoTutorial));
		Cena.Filho(p, "Retry", typeof(BoxCollider));
		Cena.Filho(p, "BackgroundRetry", typeof(UISlicedSprite));
		Cena.Filho(p, "LabelRetry", typeof(UILabel));
		GameObject pn = Host.Prefab("UI/PromptTutorialNome");
		foreach (string l in new[] { "Titulo", "Frase" }) Cena.Filho(pn, l, typeof(UILabel), typeof(carregaTexto));
		Cena.Filho(pn, "LabelInput", typeof(UILabel), typeof(validaNome)).GetComponent<UILabel>().text = "BAND NAME";
		Cena.Filho(pn, "OkNome", typeof(BoxCollider), typeof(nomeBanda));

		// screens whose own tutorial prompt comes from a script not built here get the prompt's OK (botaoTutorial) as a plain button
		Host.Scenes["EscolhePersonagem"] = EscolhePersonagem;
		Host.Scenes["GuitarUnity"] = () => Cena.Botao("OK", typeof(botaoTutorial));
		Host.Scenes["LojaGuitarras"] = () => Cena.Botao("OK", typeof(botaoTutorial));
		Host.Scenes["MinhaBanda"] = MinhaBanda;
		Host.Scenes["TelaPrincipal"] = () => {
			// Kept disabled; the test stands in for its prompt by setting controleTutorial and
			// clicking OK.
			Cena.Obj("Main Camera", typeof(miniaturaMedia)).GetComponent<miniaturaMedia>().enabled = false;
			Cena.Obj("SetaJogar", typeof(UISprite));
			Cena.Botao("GoToPlay", typeof(botoesTelaPrincipal));
			Cena.Botao("OK", typeof(botaoTutorial));
		};
		Host.Scenes["Tiers"] = () => {
			// Disabled as well, so its objPontos is handed over by hand further down.
			Cena.Obj("Main Camera", typeof(carregaTier)).GetComponent<carregaTier>().enabled = false;
			Cena.Obj("Camera");
			foreach (string s in new[] { "SetaJogar", "SetaVersus" }) Cena.Obj(s, typeof(UISprite));
			Cena.Botao("OK", typeof(botaoTutorial));
			Cena.Label("Banda");
			Cena.Botao("Jogar", typeof(UIButton));
			Cena.Botao("VoltarPrincipal");
			foreach (string s in new[] { "BackgroundJogar", "BackgroundVoltaPrincipal" }) Cena.Obj(s, typeof(UISlicedSprite));
		};

		// title -> character -> first gig
		Cena.Abertura();
		Host.Frames(2);
		Clica("JogarAbertura");
		AteCena("EscolhePersonagem");
		// Leaving the title on a fresh save sets tier 1.
		Assert.Equal(1, PlayerPrefs.GetInt("tier"));
		Host.Frames(2);
		Clica("AMY");
		AteCena("GuitarUnity");
		Host.Frames(2);

		// the first gig was won (GuitarGameplay's prompt 6): on to the guitar shop with no guitar
		Pontos.controleTutorial = 6;
		Clica("OK");
		Assert.Equal(2, Tutorial);
		AteCena("LojaGuitarras");
		Assert.Equal(0, PlayerPrefs.GetInt("quantidadeGuitarras"));
		Host.Frames(2);

		// the first guitar bought, delivered and in use (carregaGuitarra's prompt 9): on to My Band
		Guitarra(1, "KramerStriker", "Kramer Striker", 40);
		PlayerPrefs.SetInt("guitarraEmUso", 1);
		Pontos.controleTutorial = 9;
		Clica("OK");
		Assert.Equal(3, Tutorial);
		AteCena("MinhaBanda");

		// My Band shows its prompt 10; its OK points at the way back, which goes to the main screen
		Host.RunSeconds(1f);
		Assert.Equal(10, Pontos.controleTutorial);
		Assert.False(Comp<UISprite>("SetaVolta").enabled);
		// shown again while it is still open, the new prompt grows to full size
		Comp<carregaMinhaBanda>("Main Camera").TutorialViaBotao(10);
		Host.RunSeconds(1f);
		Assert.Equal(Vector3.one, GameObject.Find("PromptTutorial").transform.localScale);
		Clica("OK");
		Assert.True(Comp<UISprite>("SetaVolta").enabled);
		Clica("VoltaMinhaBanda");
		// This move loads TelaPrincipal with no Loading before it, as the scene list at the end
		// shows.
		AteCena("TelaPrincipal");
		Assert.Equal(4, Tutorial);
		Host.Frames(2);

		// main screen (miniaturaMedia's prompt 12): the arrow at Play, then the tiers
		Pontos.controleTutorial = 12;
		Clica("OK");
		Assert.Equal(5, Tutorial);
		Assert.True(Comp<UISprite>("SetaJogar").enabled);
		Clica("GoToPlay");
		AteCena("Tiers");
		Assert.Equal(6, Tutorial);
		Host.Frames(2);

		// tiers (carregaTier's prompt 13): the arrow at Play
		Pontos.controleTutorial = 13;
		Clica("OK");
		Assert.Equal(7, Tutorial);
		Assert.True(Comp<UISprite>("SetaJogar").enabled);

		// later on the tiers screen (tutorial 14) the band is named
		PlayerPrefs.SetInt("tutorial", 14);
		carregaTier tiers = Comp<carregaTier>("Main Camera");
		tiers.objPontos = Pontos;
		tiers.PromptTutorial(16);
		tiers.PromptTutorial(17);
		// 0.6 s is enough for the naming prompt to reach full size.
		Host.RunSeconds(0.6f);
		Assert.Equal(Vector3.one, GameObject.Find("PromptTutorial").transform.localScale);
		// The name is typed into the input label before OK reads it.
		Comp<UILabel>("LabelInput").text = "Os Testadores";
		Clica("OkNome");
		Host.RunSeconds(1f);
		Assert.Equal("Os Testadores", PlayerPrefs.GetString("nomeBanda"));
		Assert.Equal("Os Testadores", Texto("Banda"));
		Assert.Equal(15, Tutorial);
		Assert.True(Comp<UIButton>("Jogar").isEnabled);
		// Every move passes through Loading except My Band's way back to TelaPrincipal.
		Assert.Equal(new[] { "Loading", "EscolhePersonagem", "Loading", "GuitarUnity", "Loading", "LojaGuitarras", "Loading", "MinhaBanda", "TelaPrincipal", "Loading", "Tiers" }, Host.LoadedScenes);
		Assert.Empty(Host.Errors);
	}
}

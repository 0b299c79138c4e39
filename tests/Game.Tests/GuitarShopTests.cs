// Jobs 9, 14 and 15: the guitar shop (a swatch picked, the guitar bought or refused for want of money, its countdown), deliveries
// (a guitar arrives and Use equips it; an instrument and an upgrade arrive with their popups) and speeding up an order with stars.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Exercises the guitar shop and deliveries by registering prefabs with Host.Prefab, placing scene
/// objects in Host.Build, clicking through the harness and then reading PlayerPrefs and labels.
/// Guitars live in numbered slots (nomeGuitarraN, tempoGuitarraN, entregaGuitarraN,
/// pontosGuitarraN), and an arrival time is stored in the "dd/MM/yyyy-HH:mm:ss" format that Daqui
/// writes and the buy test parses back. Once verificaEntregas finds a past arrival time, the tests
/// expect the item to be marked delivered, its time key reset to "0", its points moved into
/// somaPontos and a prompt or popup shown. The speed-up test reuses Prompt and the time key to buy
/// an early arrival with stars.
/// </summary>
public class GuitarShopTests : GameTest
{
	/// <summary>
	/// These are the two swatch colours, in the order given to each guitar's cores. The shop opens
	/// on Azul, and clicking Cor1 gives Vermelho.
	/// </summary>
	static readonly Color Vermelho = new Color(0.8f, 0.1f, 0.1f, 1f);
	static readonly Color Azul = new Color(0.1f, 0.2f, 0.9f, 1f);

	/// <summary>
	/// The time is written day first, to the second. Negative values give a time already past, so
	/// Daqui(-5) is due and Daqui(3600) is an hour ahead.
	/// </summary>
	static string Daqui(double segundos)
	{
		return DateTime.Now.AddSeconds(segundos).ToString("dd/MM/yyyy-HH:mm:ss");
	}

	/// <summary>A guitar prefab as Guitarras/*PF: its data, the turntable, the painted "base" and the "adesivo".</summary>
	static void Guitarra(string nome, string nomeJogo, int preco, int skill)
	{
		// The path puts "PF" after the name, for example "Guitarras/KramerStrikerPF".
		GameObject pf = Host.Prefab("Guitarras/" + nome + "PF");
		variaveisGuitarras v = pf.AddComponent<variaveisGuitarras>();
		// A tempo of 3600 is why the buy test expects an arrival 3590 to 3600 s ahead and a
		// countdown of "59:5x".
		v.nome = nome; v.nomeJogo = nomeJogo; v.preco = preco; v.skill = skill; v.tempo = 3600; v.tier = 1;
		v.cores = new[] { Vermelho, Azul };
		pf.AddComponent<giraGuitarras>();
		// "base" gets its own material so that a picked colour can be read back from
		// renderer.material.color.
		Cena.Filho(pf, "base", typeof(MeshRenderer)).renderer.material = new Material((Shader)null);
		Cena.Filho(pf, "adesivo", typeof(MeshRenderer));
	}

	/// <summary>UI/PromptPadrao and a prompt for its PromptBox, with labels and Yes/No buttons carrying the given script.</summary>
	static GameObject Prompt(string nome, Type script, Type botoes, params string[] labels)
	{
		Cena.Filho(Host.Prefab("UI/PromptPadrao"), "PromptBox");
		// DinheiroInsuficiente is registered alongside each prompt, because both the buy test and
		// the speed-up test expect it when funds are short.
		Host.Prefab("UI/DinheiroInsuficiente");
		GameObject p = Host.Prefab("UI/" + nome);
		// Passing null adds no script to the prompt itself.
		if (script != null) p.AddComponent(script);
		foreach (string l in labels) Cena.Filho(p, l, typeof(UILabel));
		// Yes and No carry the same button script, so the answer is told apart by the button's
		// name or its own logic.
		foreach (string b in new[] { "Yes", "No" }) Cena.Filho(p, b, typeof(BoxCollider), botoes);
		return p;
	}

	/// <summary>LojaGuitarras (tier 1, KramerStriker on show) as carregaGuitarra, tempoGuitarras and the buy buttons look it up;
	/// each tier's guitar strip Loja/GridUITierN holds one guitar, Guita1.</summary>
	static void LojaGuitarras()
	{
		// Tier 1 makes the shop open on GridUITier1 with KramerStriker on show.
		PlayerPrefs.SetInt("tier", 1);
		Guitarra("KramerStriker", "Kramer Striker", 500, 40);
		Guitarra("GibsonSG", "Gibson SG", 900, 60);
		// Strips exist only for tiers 1 and 2. Tier 2 holds GibsonSG, which the tab test expects
		// to see in GuitaNome.
		for (int t = 1; t <= 2; t++)
		{
			GameObject faixa = Host.Prefab("Loja/GridUITier" + t);
			faixa.AddComponent<UIGrid>(); faixa.AddComponent<UICenterOnChild>();
			mudaGuitarra guita = Cena.Filho(faixa, "Guita1", typeof(BoxCollider), typeof(mudaGuitarra)).GetComponent<mudaGuitarra>();
			guita.qualGuitarra = t == 1 ? "KramerStriker" : "GibsonSG";
			guita.tier = t;
		}
		GameObject cor = Host.Prefab("Loja/Cor");
		cor.AddComponent<BoxCollider>(); cor.AddComponent<mudaCor>(); cor.AddComponent<UIDragPanelContents>();
		Cena.Filho(cor, "EhSun", typeof(UILabel));
		Cena.Filho(Cena.Filho(cor, "Background"), "Sprite", typeof(UISprite));
		// The buy prompt carries the guitar's name, time and price labels, and Yes/No use
		// compraGuitarra.
		GameObject compra = Prompt("CompraGuitarra", typeof(promptGuitarras), typeof(compraGuitarra), "NomeGuitarraCompra", "TempodeCompra", "PrecoCompra");
		Cena.Filho(compra, "TipoDeCompra", typeof(UISprite));
		Cena.Filho(compra, "BotaoDeCompra", typeof(UISlicedSprite));
		Host.Build("LojaGuitarras", () => {
			Cena.Persistentes();
			Cena.Obj("Main Camera", typeof(carregaGuitarra), typeof(tempoGuitarras));
			Cena.Obj("Camera");
			Cena.Obj("ObjMusica", typeof(AudioSource));
			Cena.Obj("VariavelTier", typeof(variavelTier));
			Cena.Obj("UIPanelClippedView");
			foreach (string nome in new[] { "UIPanelTiers", "UIPanelCores" }) Cena.Obj(nome, typeof(UIDraggablePanel));
			Cena.Obj("GridUITiers", typeof(UICenterOnChild));
			Cena.Obj("GridCores", typeof(UIGrid), typeof(UICenterOnChild));
			// There are six tier tabs, each told its own tier number, though only tiers 1 and 2
			// have strips.
			for (int i = 1; i <= 6; i++) Cena.Botao("Tier" + i, typeof(mudaTier), typeof(UIButton)).GetComponent<mudaTier>().tier = i;
			foreach (string nome in new[] { "SetaCor", "Seta1", "Seta2", "Seta3", "Seta4" }) Cena.Obj(nome, typeof(UISprite));
			foreach (string nome in new[] { "GuitaNome", "CustomLabel", "Cronometro" }) Cena.Label(nome);
			foreach (string nome in new[] { "BarraEstilo", "BarraSom", "BarraFacilidade", "BarraPrecisao", "VoltaLoja", "BotaoJaComprada" }) Cena.Obj(nome);
			Cena.Obj("JaComprada", typeof(dadosGuitarra));
			// This builds BotaoCompraDinheiro and BotaoCompraEstrelas, which both open
			// CompraGuitarra and differ only in tipoMoedaCompra.
			foreach (string moeda in new[] { "Dinheiro", "Estrelas" })
			{
				GameObject botao = Cena.Botao("BotaoCompra" + moeda, typeof(tipoMoeda), typeof(PromptPadrao));
				botao.GetComponent<tipoMoeda>().tipoMoedaCompra = "Compra" + moeda;
				botao.GetComponent<PromptPadrao>().qualPrompt = "CompraGuitarra";
				Cena.Filho(botao, "Valor", typeof(UILabel));
			}
			// After a purchase this button's tipoProduto is expected to point at the new slot's
			// time key, "tempoGuitarra1".
			Cena.Botao("BotaoTempo", typeof(PromptPadrao)).GetComponent<PromptPadrao>().qualPrompt = "AcelerarCompra";
		});
		// Two seconds let the shop finish loading before the tests read it.
		Host.RunSeconds(2f);
	}

	[Fact]
	public void BuyingAGuitarWithMoneySavesTheSlotTakesTheMoneyAndShowsTheCountdown()
	{
		// 100 is less than the KramerStriker's price of 500.
		PlayerPrefs.SetInt("dinheiro", 100);
		LojaGuitarras();
		Assert.Equal("Kramer Striker", Texto("GuitaNome"));
		Assert.NotNull(GameObject.Find("GridUITier1"));
		Assert.Equal(Azul, Comp<carregaGuitarra>("Main Camera").corAtual);

		// not enough money: DinheiroInsuficiente, nothing taken
		Clica("BotaoCompraDinheiro");
		Host.Frame();
		Assert.Equal("$ 500", Texto("PrecoCompra"));
		Clica("Yes");
		Host.RunSeconds(1f);
		Assert.NotNull(GameObject.Find("DinheiroInsuficiente"));
		// The refused purchase leaves the money and the slot count as they were.
		Assert.Equal(100, PlayerPrefs.GetInt("dinheiro"));
		Assert.Equal(0, PlayerPrefs.GetInt("quantidadeGuitarras"));

		// red picked, then bought with enough money
		PlayerPrefs.SetInt("dinheiro", 1200);
		Clica("Cor1");
		Assert.Equal(Vermelho, GameObject.Find("base").renderer.material.color);
		Clica("BotaoCompraDinheiro");
		Host.Frame();
		Clica("Yes");
		// The money is taken as soon as Yes is clicked, before any wait: 1200 - 500 = 700.
		Assert.Equal(700, PlayerPrefs.GetInt("dinheiro"));
		Host.RunSeconds(1f);

		Assert.Null(GameObject.Find("PromptPadrao"));
		Assert.Equal(1, PlayerPrefs.GetInt("quantidadeGuitarras"));
		Assert.Equal("KramerStriker", PlayerPrefs.GetString("nomeGuitarra1"));
		Assert.Equal("Kramer Striker", PlayerPrefs.GetString("nomeJogoGuitarra1"));
		// The colour is stored as the text of Color.ToString.
		Assert.Equal(Vermelho.ToString(), PlayerPrefs.GetString("corGuitarra1"));
		Assert.Equal(40, PlayerPrefs.GetInt("pontosGuitarra1"));
		Assert.Equal(0, PlayerPrefs.GetInt("entregaGuitarra1"));
		DateTime chega = DateTime.ParseExact(PlayerPrefs.GetString("tempoGuitarra1"), "dd/MM/yyyy-HH:mm:ss", null);
		// The arrival is a full tempo of 3600 s ahead, minus the few seconds the test takes, with
		// times cut to the second.
		Assert.InRange((chega - DateTime.Now).TotalSeconds, 3590, 3600);
		// The countdown shows minutes and seconds, so 3590 to 3599 s appears as 59:50 to 59:59.
		Assert.Matches(@"^59:5\d$", Texto("Cronometro"));
		Assert.Equal("tempoGuitarra1", Comp<PromptPadrao>("BotaoTempo").tipoProduto);
		// Buying schedules a local notification titled with the guitar's display name.
		Assert.Contains(EtceteraAndroid.notifications, n => n.title == "The guitar Kramer Striker has arrived!");

		// the shop settled long ago: a tier tab loads its strip and guitar, and the next tab still answers
		Clica("Tier2");
		Host.RunSeconds(2f);
		Assert.NotNull(GameObject.Find("GridUITier2"));
		Assert.Equal("Gibson SG", Texto("GuitaNome"));
		Clica("Tier1");
		Host.RunSeconds(2f);
		Assert.Equal("Kramer Striker", Texto("GuitaNome"));
		// Switching back to tier 1 removes the tier 2 strip rather than keeping both.
		Assert.Null(GameObject.Find("GridUITier2"));

		// with a comma as the decimal mark, back on tier 1 the bought guitar keeps its saved red
		NoBrasil(() => {
			Clica("Tier2");
			Host.RunSeconds(2f);
			Clica("Tier1");
			Host.RunSeconds(2f);
		});
		Assert.Equal(Vermelho, Comp<carregaGuitarra>("Main Camera").corAtual);
		Assert.Equal(Vermelho, GameObject.Find("base").renderer.material.color);

		// tutorial prompt 8 shown while prompt 7 is still open: the new one grows to full size
		GameObject tut = Host.Prefab("UI/PromptTutorial");
		foreach (string l in new[] { "Titulo", "Frase" }) Cena.Filho(tut, l, typeof(UILabel), typeof(carregaTexto));
		Cena.Filho(tut, "Retry", typeof(BoxCollider));
		Cena.Filho(tut, "BackgroundRetry", typeof(UISlicedSprite));
		Cena.Filho(tut, "LabelRetry", typeof(UILabel));
		// Prompt 7 is opened first so that prompt 8 arrives while it is still open.
		Comp<carregaGuitarra>("Main Camera").PromptTutorial(7);
		Comp<carregaGuitarra>("Main Camera").TutorialViaBotao(8);
		Host.RunSeconds(1f);
		Assert.Equal(Vector3.one, GameObject.Find("PromptTutorial").transform.localScale);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AGuitarWhoseTimeHasPassedIsDeliveredAndUseEquipsIt()
	{
		// slot 1 delivered and in use, slot 2 ordered and due
		PlayerPrefs.SetInt("quantidadeGuitarras", 2);
		PlayerPrefs.SetInt("guitarraEmUso", 1);
		PlayerPrefs.SetInt("pedaisPontos", 5);
		string[] nomes = { "KramerStriker", "GibsonSG" }, nomesJogo = { "Kramer Striker", "Gibson SG" };
		for (int i = 1; i <= 2; i++)
		{
			Guitarra(nomes[i - 1], nomesJogo[i - 1], 500, 20 * i);
			PlayerPrefs.SetString("nomeGuitarra" + i, nomes[i - 1]);
			PlayerPrefs.SetString("nomeJogoGuitarra" + i, nomesJogo[i - 1]);
			PlayerPrefs.SetString("corGuitarra" + i, Azul.ToString());
			PlayerPrefs.SetInt("pontosGuitarra" + i, 20 * i);
		}
		// Slot 1 is already delivered, with its time key at "0". Slot 2's time fell five seconds
		// ago, so it is due.
		PlayerPrefs.SetString("tempoGuitarra1", "0");
		PlayerPrefs.SetInt("entregaGuitarra1", 1);
		PlayerPrefs.SetString("tempoGuitarra2", Daqui(-5));
		PlayerPrefs.SetInt("entregaGuitarra2", 0);
		Cena.Filho(Host.Prefab("UI/PromptPadrao"), "PromptBox");
		GameObject entrega = Host.Prefab("UI/EntregaGuitarra");
		Cena.Filho(entrega, "NomeGuitarra", typeof(UILabel));
		Cena.Filho(entrega, "Use", typeof(BoxCollider), typeof(usaGuitarra));
		Host.Build("MinhaBanda", () => {
			Cena.Persistentes();
			Cena.Obj("Main Camera", typeof(carregaMiniatura));
			Cena.Obj("Camera", typeof(verificaEntregas));
			Cena.Obj("GuitarraMiniatura");
			Cena.Label("Guitarra");
		});

		// verificaEntregas must notice the due slot within 2 s.
		Assert.True(Host.RunUntil(() => GameObject.Find("EntregaGuitarra") != null, 2f), "no guitar-arrived prompt");
		Assert.Equal(1, PlayerPrefs.GetInt("entregaGuitarra2"));
		// Once delivered, slot 2 looks like slot 1: entrega 1 and time "0".
		Assert.Equal("0", PlayerPrefs.GetString("tempoGuitarra2"));
		Assert.Equal("Gibson SG", Texto("NomeGuitarra"));

		Clica("Use");
		Host.RunSeconds(1.5f);
		somaPontos pontos = Comp<somaPontos>("ObjPontos");
		Assert.Equal(2, PlayerPrefs.GetInt("guitarraEmUso"));
		// Slot 2's points are 20 × 2 = 40. The total of 45 is those 40 plus the 5 pedal points set
		// above.
		Assert.Equal(40, pontos.pontosGuitarra);
		Assert.Equal(45, pontos.pontosTotais);
		Assert.Null(GameObject.Find("PromptPadrao"));
		// Equipping swaps the miniature shown from the old guitar to the new one.
		Assert.NotNull(GameObject.Find("GibsonSGMiniatura"));
		Assert.Null(GameObject.Find("KramerStrikerMiniatura"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnInstrumentOrderDeliveredGoesIntoUseWithItsPointsAndAPopup()
	{
		// A pedal order whose time passed five seconds ago, so it is due at the first check.
		PlayerPrefs.SetString("pedaisComprado", "Pedal3");
		PlayerPrefs.SetString("pedaisNomeComprado", "Big Muff");
		PlayerPrefs.SetInt("pedaisPontosTemporario", 7);
		PlayerPrefs.SetString("pedaisTempo", Daqui(-5));
		// and a strings upgrade for the guitar in use (its points go to pontosCordas)
		PlayerPrefs.SetInt("quantidadeGuitarras", 1);
		PlayerPrefs.SetInt("guitarraEmUso", 1);
		PlayerPrefs.SetInt("entregaGuitarra1", 1);
		PlayerPrefs.SetString("nomeJogoGuitarra1", "Kramer Striker");
		PlayerPrefs.SetInt("cordas1Comprado", 2);
		PlayerPrefs.SetInt("poderCordas1Comprado", 3);
		PlayerPrefs.SetString("cordas1Tempo", Daqui(-5));
		// and a pickups upgrade for guitar 2, not in use: its points are not the guitar in use's
		PlayerPrefs.SetInt("quantidadeGuitarras", 2);
		PlayerPrefs.SetInt("entregaGuitarra2", 1);
		PlayerPrefs.SetInt("captadores2Comprado", 1);
		PlayerPrefs.SetInt("poderCaptadores2Comprado", 15);
		PlayerPrefs.SetString("captadores2Tempo", Daqui(-5));
		GameObject popup = Host.Prefab("UI/PopUpEntrega");
		// The tag lets the last assertion find any popup still open.
		popup.tag = "Popups";
		popup.AddComponent<popupEntrega>();
		Cena.Filho(popup, "NomeItem", typeof(UILabel));
		Host.Build("TelaPrincipal", () => {
			Cena.Persistentes();
			Cena.Obj("Main Camera");
			Cena.Obj("Camera", typeof(verificaEntregas));
			Cena.Obj("AnchorCima");
		});

		// Popups are named in order, PopUpEntrega1 then PopUpEntrega2. Waiting for the second one
		// ensures both deliveries were handled.
		Assert.True(Host.RunUntil(() => GameObject.Find("PopUpEntrega2") != null, 2f), "no delivery popups");
		somaPontos pontos = Comp<somaPontos>("ObjPontos");
		Assert.Equal("Pedal3", PlayerPrefs.GetString("pedaisEmUso"));
		Assert.Equal("Big Muff", PlayerPrefs.GetString("pedaisNome"));
		Assert.Equal("0", PlayerPrefs.GetString("pedaisTempo"));
		Assert.Equal(7, PlayerPrefs.GetInt("pedaisPontos"));
		Assert.Equal(7, pontos.pontosPedal);
		// The strings' 3 points count because guitar 1 is in use. Guitar 2's pickup points are
		// left out, so pontosCaptador stays 0 and the total is 7 + 3 = 10.
		Assert.Equal(3, pontos.pontosCordas);
		Assert.Equal(0, pontos.pontosPalheta);
		Assert.Equal(0, pontos.pontosCaptador);
		Assert.Equal(10, pontos.pontosTotais);
		Assert.Equal("Big Muff", GameObject.Find("PopUpEntrega1").transform.FindChild("NomeItem").GetComponent<UILabel>().text);
		// The second popup takes position 2, under the pedal's one.
		Assert.Equal(2, Comp<popupEntrega>("PopUpEntrega2").posicao);

		Host.RunSeconds(5f);
		// Five seconds later every popup has closed itself.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Popups"));
		Assert.Empty(Host.Errors);
	}

	/// <summary>A guitar order due in an hour, its BotaoTempo as tempoGuitarras fills it, the speed-up prompt and verificaEntregas.</summary>
	static void PedidoAcelerado(int estrelas)
	{
		PlayerPrefs.SetInt("estrelas", estrelas);
		PlayerPrefs.SetInt("quantidadeGuitarras", 1);
		PlayerPrefs.SetString("nomeGuitarra1", "KramerStriker");
		PlayerPrefs.SetString("nomeJogoGuitarra1", "Kramer Striker");
		// The guitar is ordered and due in an hour, not yet delivered.
		PlayerPrefs.SetString("tempoGuitarra1", Daqui(3600));
		PlayerPrefs.SetInt("entregaGuitarra1", 0);
		Prompt("AcelerarCompra", typeof(promptAcelera), typeof(compraAceleracao), "PrecoCompra");
		Cena.Filho(Host.Prefab("UI/EntregaPrimeiraGuitarra"), "NomeGuitarra", typeof(UILabel));
		Host.Build("LojaGuitarras", () => {
			Cena.Persistentes();
			Cena.Obj("Camera", typeof(verificaEntregas));
			PromptPadrao botao = Cena.Botao("BotaoTempo", typeof(PromptPadrao)).GetComponent<PromptPadrao>();
			botao.qualPrompt = "AcelerarCompra";
			botao.nomeProduto = "guitarra";
			botao.tipoProduto = "tempoGuitarra1";
			// The remaining time is written as "3599".
			botao.tempoProduto = (3600.0 - 1).ToString();
		});
		Host.Frame();
		// The Frame before the click lets the scene finish starting, and the one after lets the
		// prompt open.
		Clica("BotaoTempo");
		Host.Frame();
	}

	[Fact]
	public void SpeedingUpAnOrderSpendsThePricedStarsAndItArrivesAtTheNextCheck()
	{
		// a pedal on order while another is in use: its notification is scheduled again under its own name
		PlayerPrefs.SetString("pedaisNome", "Big Muff");
		PlayerPrefs.SetString("pedaisNomeComprado", "Tube Screamer");
		PlayerPrefs.SetString("pedaisTempo", Daqui(600));
		PedidoAcelerado(3);
		// With an hour left, the speed-up is priced at 4 stars, one more than the 3 held.
		Assert.Equal("4", Texto("PrecoCompra"));
		Assert.Equal(4, Comp<compraAceleracao>("Yes").valor);

		// too few stars: nothing spent, nothing arrives
		Clica("Yes");
		Host.RunSeconds(2f);
		Assert.NotNull(GameObject.Find("DinheiroInsuficiente"));
		Assert.Equal(3, PlayerPrefs.GetInt("estrelas"));
		Assert.Equal(0, PlayerPrefs.GetInt("entregaGuitarra1"));

		PlayerPrefs.SetInt("estrelas", 10);
		// With 10 stars the prompt is reopened and accepted, leaving 10 - 4 = 6.
		Clica("BotaoTempo");
		Host.Frame();
		Clica("Yes");
		Host.RunSeconds(1f);
		Assert.Equal(6, PlayerPrefs.GetInt("estrelas"));
		Assert.Contains(EtceteraAndroid.notifications, n => n.title == "The instrument Tube Screamer has arrived!");
		// compraAceleracao sets the arrival 0.1 s of the wall clock ahead, to the second: let that 0.1 s pass
		System.Threading.Thread.Sleep(150);
		// After the sleep, the next check must mark the slot delivered within 1 s.
		Assert.True(Host.RunUntil(() => PlayerPrefs.GetInt("entregaGuitarra1") == 1, 1f), "the order did not arrive");
		Host.Frame();
		// The first guitar's arrival opens EntregaPrimeiraGuitarra rather than the usual delivery
		// prompt.
		Assert.NotNull(GameObject.Find("EntregaPrimeiraGuitarra"));
		Assert.Empty(Host.Errors);
	}
}

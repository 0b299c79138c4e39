// Jobs 10 to 13: the instruments, musicians and managers shops (a tab, an item, its prompt, bought with money and with stars,
// not enough money, its countdown), a Facebook friend as bassist or drummer, and the upgrades and stickers shop.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LojasTests : GameTest
{
	/// <summary>What tells the three item shops apart: their scene, scripts and the names their scripts look up.</summary>
	class Loja
	{
		/// <summary>
		/// These fields are the scene, the asset folder and the object names each shop's scripts
		/// look up. campoAba and campoItem are the field names set by reflection on the tab and
		/// item scripts, and they are used exactly as written; for instruments the two differ.
		/// </summary>
		public string cena, pasta, grade, volta, prompt, nomeLabel, campoAba, campoItem;
		public Type carrega, tempo, aba, muda, variaveis, promptScript, compra;
		/// <summary>
		/// abas and tipos are parallel arrays: index k pairs a tab's name with the prefix of its
		/// items' names, e.g. Baixos with Baixo1 to Baixo3.
		/// </summary>
		public string[] abas, tipos;
	}

	static readonly Loja Instrumentos = new Loja {
		cena = "LojaInstrumentos", pasta = "LojaInstrumentos", grade = "GridUIInstrumentos", volta = "VoltaLojaInstrumentos",
		prompt = "CompraInstrumento", nomeLabel = "NomeInstrumento", campoAba = "tipoInstumento", campoItem = "tipoInstrumento",
		carrega = typeof(carregaInstrumentos), tempo = typeof(tempoInstrumentos), aba = typeof(mudaLoja), muda = typeof(mudaInstrumento),
		variaveis = typeof(variaveisInstrumentos), promptScript = typeof(promptInstrumentos), compra = typeof(compraInstrumento),
		abas = new[] { "Pedais", "Baixos", "Amplificadores", "Baterias" }, tipos = new[] { "Pedal", "Baixo", "Amplificador", "Bateria" } };

	static readonly Loja Musicos = new Loja {
		cena = "LojaMusicos", pasta = "LojaMusicos", grade = "GridUIMusicos", volta = "VoltaLojaMusicos",
		prompt = "CompraMusico", nomeLabel = "NomeMusico", campoAba = "tipoMusico", campoItem = "tipoMusico",
		carrega = typeof(carregaMusicos), tempo = typeof(tempoMusicos), aba = typeof(mudaTipoMusico), muda = typeof(mudaMusico),
		variaveis = typeof(variaveisMusicos), promptScript = typeof(promptMusicos), compra = typeof(compraMusico),
		abas = new[] { "Vocais", "Baixistas", "Bateristas" }, tipos = new[] { "Vocal", "Baixista", "Baterista" } };

	static readonly Loja Managers = new Loja {
		cena = "LojaManagers", pasta = "LojaManagers", grade = "GridUIManagers", volta = "VoltaLojaManagers",
		prompt = "CompraManager", nomeLabel = "NomeManager", campoAba = "tipoManager", campoItem = "tipoManager",
		carrega = typeof(carregaManagers), tempo = typeof(tempoManagers), aba = typeof(mudaTipoManager), muda = typeof(mudaManager),
		variaveis = typeof(variaveisManagers), promptScript = typeof(promptManagers), compra = typeof(compraManager),
		abas = new[] { "Roadies", "Produtores", "Empresarios" }, tipos = new[] { "Roadie", "Produtor", "Empresario" } };

	static void Campos(Component c, params object[] pares)
	{
		// Even indices are field names and odd indices are their values, so Campos(c, "id", 1)
		// sets c.id to 1. A name with no public field makes GetField return null and SetValue
		// throw. An odd count runs past the array.
		for (int i = 0; i < pares.Length; i += 2) c.GetType().GetField((string)pares[i]).SetValue(c, pares[i + 1]);
	}

	static GameObject Label(GameObject pai, string nome, string texto = "")
	{
		GameObject go = Cena.Filho(pai, nome, typeof(UILabel));
		go.GetComponent<UILabel>().text = texto;
		return go;
	}

	/// <summary>
	/// Reads the "Valor" label under a named item, which shows either its price or its countdown.
	/// It throws if the item or its child is not in the scene.
	/// </summary>
	static string Valor(string item) { return GameObject.Find(item).transform.FindChild("Valor").GetComponent<UILabel>().text; }

	/// <summary>UI/PromptPadrao with its PromptBox, UI/DinheiroInsuficiente, and the prompt: its script, labels, sprites, Yes/No.</summary>
	static GameObject Prompt(string nome, Type script, Type compra, params string[] labels)
	{
		// Registers the shared prompt prefabs each shop needs. Yes and No both carry the buy
		// script, and Yes holds the BotaoDeCompra sprite whose name shows the currency.
		Cena.Filho(Host.Prefab("UI/PromptPadrao"), "PromptBox");
		Host.Prefab("UI/DinheiroInsuficiente");
		GameObject p = Host.Prefab("UI/" + nome);
		p.AddComponent(script);
		foreach (string l in labels) Label(p, l);
		Cena.Filho(p, "Foto", typeof(UISprite));
		Cena.Filho(p, "TipoDeCompra", typeof(UISprite));
		Cena.Filho(Cena.Filho(p, "Yes", typeof(BoxCollider), compra), "BotaoDeCompra", typeof(UISlicedSprite));
		Cena.Filho(p, "No", typeof(BoxCollider), compra);
		return p;
	}

	/// <summary>A tab's panel prefab: items 1 (200 cash), 2 (5 stars) and 3 (900 cash), 10 minutes each, with the children the scripts walk.</summary>
	static GameObject Painel(Loja l, int aba)
	{
		GameObject painel = Host.Prefab(l.pasta + "/UIPanel" + l.abas[aba]);
		// Item 2 costs no cash and 5 stars, so each shop offers one cash-priced item the player
		// can afford, one star-priced item and one that is too dear.
		int[] precos = { 200, 0, 900 }, estrelas = { 0, 5, 0 };
		for (int i = 1; i <= 3; i++)
		{
			string nome = l.tipos[aba] + i;
			// Each item is named from its type and number, e.g. Baixo2, and gets the shop's
			// variables and change scripts plus a PromptPadrao.
			GameObject item = Cena.Filho(painel, nome, typeof(BoxCollider), l.variaveis, l.muda, typeof(PromptPadrao));
			Campos(item.GetComponent(l.variaveis), "id", i, l.campoItem, l.tipos[aba], "nome", nome, "nomeJogo", l.tipos[aba] + " " + i,
				"preco", precos[i - 1], "estrelas", estrelas[i - 1], "tempo", 600, "pontos", 10 * i);
			item.GetComponent<PromptPadrao>().qualPrompt = l.prompt;
			// The tags Valor and Marcas let the scripts find these children by tag.
			Label(item, "Valor").tag = "Valor";
			Cena.Filho(item, "Marcado", typeof(UISprite)).tag = "Marcas";
			foreach (string s in new[] { "Moeda", "Background", "Relogio" }) Cena.Filho(item, s, typeof(UISprite));
			Cena.Filho(item, "Ponteiro", typeof(UISprite), typeof(ponteiro));
		}
		return painel;
	}

	/// <summary>The shop's scene: camera scripts, tabs on their grid, the anchor the panels go to; then its first panel slides in.</summary>
	static void Abre(Loja l)
	{
		// Only panels not yet registered are built. A test that prepared its own panel beforehand,
		// like the Facebook one, keeps its extra children.
		for (int k = 0; k < l.abas.Length; k++) if (!Host.Assets.ContainsKey(l.pasta + "/UIPanel" + l.abas[k])) Painel(l, k);
		// The purchase prompt gets the shop's name label plus the skills, delivery time and price
		// labels the assertions read.
		Prompt(l.prompt, l.promptScript, l.compra, l.nomeLabel, "Skills", "TempodeCompra", "PrecoCompra");
		Host.Build(l.cena, () => {
			Cena.Persistentes();
			Cena.Obj("Main Camera", l.carrega, l.tempo);
			foreach (string nome in new[] { "Camera", "AnchorLoja", l.volta }) Cena.Obj(nome);
			Cena.Obj("ObjMusica", typeof(AudioSource));
			GameObject grade = Cena.Obj(l.grade, typeof(UICenterOnChild));
			for (int k = 0; k < l.abas.Length; k++)
				Campos(Cena.Filho(grade, l.abas[k], typeof(BoxCollider), l.aba).GetComponent(l.aba), "qualLoja", l.abas[k], l.campoAba, l.tipos[k]);
		});
		// Gives the first panel time to slide in before anything is read.
		Host.RunSeconds(1.5f);
	}

	static void CompraNaLoja(Loja l)
	{
		// 300 cash covers item 1 (200) but not item 3 (900), and 10 stars cover item 2 (5).
		PlayerPrefs.SetInt("dinheiro", 300);
		PlayerPrefs.SetInt("estrelas", 10);
		Abre(l);
		// loja is the second tab lowercased, e.g. "baixos", and prefixes every preference the
		// purchase writes.
		string loja = l.abas[1].ToLower(), tipo = l.tipos[1];
		// Item 1 of the first tab is readable straight after opening, so the first tab's panel is
		// already on screen.
		Assert.Equal("200", Valor(l.tipos[0] + "1"));

		Clica(l.abas[1]);
		Host.RunSeconds(1f);
		// lojaAtual is read by reflection, because the loader's type differs from shop to shop.
		Assert.Equal(l.abas[1], l.carrega.GetField("lojaAtual").GetValue(GameObject.Find("Main Camera").GetComponent(l.carrega)));
		Assert.Equal("200", Valor(tipo + "1"));
		Assert.Equal("5", Valor(tipo + "2"));
		Assert.Equal("ESTRELA", GameObject.Find(tipo + "2").transform.FindChild("Moeda").GetComponent<UISprite>().spriteName);

		// not enough money
		Clica(tipo + "3");
		Host.Frame();
		// Opening the prompt fills it with the item's price before Yes is pressed.
		Assert.Equal("$ 900", Texto("PrecoCompra"));
		Clica("Yes");
		Host.RunSeconds(1f);
		Assert.NotNull(GameObject.Find("DinheiroInsuficiente"));
		// 900 exceeds 300: the insufficient-money prompt appears, cash stays at 300 and no
		// Comprado key is written.
		Assert.Equal(300, PlayerPrefs.GetInt("dinheiro"));
		Assert.False(PlayerPrefs.HasKey(loja + "Comprado"));

		// with money
		Clica(tipo + "1");
		Host.Frame();
		Assert.Equal(tipo + " 1", Texto(l.nomeLabel));
		Assert.Equal("10", Texto("Skills"));
		// The 600-second delivery is shown as hours:minutes:seconds after a line break.
		Assert.Equal("\n00:10:00", Texto("TempodeCompra"));
		Assert.Equal("$ 200", Texto("PrecoCompra"));
		Assert.Equal("DINHEIRO", Comp<UISprite>("TipoDeCompra").spriteName);
		Assert.Equal((tipo + "1").ToUpper(), Comp<UISprite>("Foto").spriteName);
		Clica("Yes");
		// Cash drops from 300 to 100 immediately on Yes, before any further frame runs.
		Assert.Equal(100, PlayerPrefs.GetInt("dinheiro"));
		Host.RunSeconds(1f);
		Assert.Null(GameObject.Find("PromptPadrao"));
		Assert.Equal(tipo + "1", PlayerPrefs.GetString(loja + "Comprado"));
		Assert.Equal(tipo + " 1", PlayerPrefs.GetString(loja + "NomeComprado"));
		Assert.Equal(10, PlayerPrefs.GetInt(loja + "PontosTemporario"));
		// The delivery moment is saved as dd/MM/yyyy-HH:mm:ss. The 590 to 600 second window allows
		// for the time elapsed since the purchase.
		DateTime chega = DateTime.ParseExact(PlayerPrefs.GetString(loja + "Tempo"), "dd/MM/yyyy-HH:mm:ss", null);
		Assert.InRange((chega - DateTime.Now).TotalSeconds, 590, 600);
		// Once ordered, the item's Valor label switches from its price to a countdown starting at
		// 10:00.
		Assert.Matches(@"^(09:5\d|10:00)$", Valor(tipo + "1"));
		// While the order runs, clicking the item opens the speed-up prompt instead of the
		// purchase prompt.
		Assert.Equal("AcelerarCompra", Comp<PromptPadrao>(tipo + "1").qualPrompt);
		// One Android notification is scheduled for the same 600 seconds and is titled with the
		// item's name.
		Assert.Equal(600, EtceteraAndroid.notifications[0].secondsFromNow);
		Assert.Contains(tipo + " 1", EtceteraAndroid.notifications[0].title);

		// with stars: the new order replaces the old one, whose price comes back
		Clica(tipo + "2");
		Host.Frame();
		Assert.Equal("$ 5", Texto("PrecoCompra"));
		Assert.Equal("COMPRAESTRELAS", Comp<UISlicedSprite>("BotaoDeCompra").spriteName);
		Clica("Yes");
		Host.RunSeconds(1f);
		// Stars drop from 10 to 5 while cash stays at 100. The cash paid for item 1 is not
		// returned; only its label goes back to the price.
		Assert.Equal(5, PlayerPrefs.GetInt("estrelas"));
		Assert.Equal(100, PlayerPrefs.GetInt("dinheiro"));
		Assert.Equal(tipo + "2", PlayerPrefs.GetString(loja + "Comprado"));
		// The order now counts item 2's 20 points, replacing item 1's 10.
		Assert.Equal(20, PlayerPrefs.GetInt(loja + "PontosTemporario"));
		Assert.Equal("200", Valor(tipo + "1"));
		Assert.Matches(@"^(09:5\d|10:00)$", Valor(tipo + "2"));
		// A second notification is added for the new order.
		Assert.Equal(2, EtceteraAndroid.notifications.Count);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// All three shops run the same flow, differing only in their Loja description.
	/// </summary>
	[Fact]
	public void InstrumentsShopSellsABassForCashOrStarsAndCountsDownItsDelivery() { CompraNaLoja(Instrumentos); }

	[Fact]
	public void MusiciansShopSellsABassistForCashOrStarsAndCountsDownItsArrival() { CompraNaLoja(Musicos); }

	[Fact]
	public void ManagersShopSellsAProducerForCashOrStarsAndCountsDownItsArrival() { CompraNaLoja(Managers); }

	[Theory]
	[InlineData(1, typeof(baixistaFacebook), 50, 40)]
	[InlineData(2, typeof(bateristaFacebook), 30, 60)]
	public void AFacebookFriendAsBassistOrDrummerAddsTheBonusToThatMusiciansPoints(int aba, Type script, int baixista, int baterista)
	{
		// aba 1 is the bassists tab and aba 2 the drummers tab; loja becomes "baixistas" or
		// "bateristas".
		string loja = Musicos.abas[aba].ToLower(), tipo = Musicos.tipos[aba];
		PlayerPrefs.SetString(loja + "EmUso", tipo + "1");
		// These base points make the expected sums: a bass friend gives 30 + 20 = 50, and a
		// drummer friend gives 40 + 20 = 60. The other musician's points stay at their base value.
		PlayerPrefs.SetInt("baixistasPontos", 30);
		PlayerPrefs.SetInt("bateristasPontos", 40);
		// The invite dialog result names friend 4321, and the profile request for that friend
		// answers with first name Ana.
		Prime31.FacebookCombo.testDialogUrl = "fbconnect://success?request=7&to%5B0%5D=4321";
		Prime31.Facebook.graphResults["4321"] = new Dictionary<string, object> { { "first_name", "Ana" } };
		// The panel is built before Abre, so Abre skips it and the Facebook slot added here stays.
		GameObject painel = Painel(Musicos, aba);
		Campos(Cena.Filho(painel, loja + "MusicoFace", typeof(BoxCollider), typeof(variaveisMusicos), script).GetComponent<variaveisMusicos>(),
			"tipoMusico", tipo, "nome", loja + "MusicoFace");
		foreach (string s in new[] { "Face", "MascaraFoto" }) Cena.Filho(painel, loja + s, typeof(UITexture));
		foreach (string s in new[] { "NomeFace", "Convidar" }) Label(painel, loja + s, "INVITE");
		Abre(Musicos);
		// The player logs in before the slot is clicked.
		Prime31.FacebookCombo.loginWithReadPermissions(new string[0]);
		Clica(Musicos.abas[aba]);
		Host.RunSeconds(1f);

		Clica(loja + "MusicoFace");
		Host.Frames(5);

		somaPontos pontos = Comp<somaPontos>("ObjPontos");
		Assert.Equal(baixista, pontos.pontosBaixista);
		Assert.Equal(baterista, pontos.pontosBaterista);
		Assert.Equal(baixista + baterista, pontos.pontosTotais);
		Assert.Equal("FACEBOOK", PlayerPrefs.GetString(loja + "EmUso"));
		Assert.Equal(tipo + "1", PlayerPrefs.GetString(loja + "Jogo"));
		Assert.Equal("4321", PlayerPrefs.GetString(loja + "Facebook"));
		Assert.Equal("Ana", PlayerPrefs.GetString(loja + "Nome"));
		Assert.Equal("Ana", Texto(loja + "NomeFace"));
		Assert.Equal("", Texto(loja + "Convidar"));
		// Item 1, the musician in use before, has its collider switched off while the friend
		// plays.
		Assert.False(GameObject.Find(tipo + "1").collider.enabled);

		// a bought one of this type arrives (verificaEntregas): this type's friend is let go, the other type's kept
		string outra = Musicos.abas[3 - aba].ToLower();
		PlayerPrefs.SetString(outra + "Facebook", "8765");
		PlayerPrefs.SetString(loja + "EmUso", tipo + "2");
		GameObject.Find(loja + "Convidar").AddComponent<carregaTexto>();
		// Runs the delivery check directly: the stored in-use value now names item 2, so this
		// type's friend id is cleared.
		Comp<tempoMusicos>("Main Camera").AtualizaCompras();
		Assert.Equal("", PlayerPrefs.GetString(loja + "Facebook"));
		Assert.Equal("8765", PlayerPrefs.GetString(outra + "Facebook"));
		Assert.Empty(Host.Errors);

		// a friend whose profile request brings nothing back keeps the last name and breaks nothing
		Prime31.FacebookCombo.testDialogUrl = "fbconnect://success?request=8&to%5B0%5D=8765";
		// A null profile for the new friend: the friend id is still stored, but the name stays
		// Ana.
		Prime31.Facebook.graphResults["8765"] = null;
		Clica(loja + "MusicoFace");
		Host.Frames(5);
		Assert.Equal("8765", PlayerPrefs.GetString(loja + "Facebook"));
		Assert.Equal("Ana", PlayerPrefs.GetString(loja + "Nome"));
		Assert.Empty(Host.Errors);
	}

	/// <summary>LojaUpgrades for guitar slot 1, a tier-2 Fender Strat (prices and skills +59%): stickers on show, the four product
	/// tabs, the buy buttons, the miniature compraUpgrade turns, the zoom.</summary>
	static void LojaUpgrades()
	{
		// Guitar slot 1 is set up as the guitar in use. Its saved colour is in Color's RGBA text
		// form, with points as decimal marks.
		PlayerPrefs.SetInt("quantidadeGuitarras", 1);
		PlayerPrefs.SetInt("guitarraEmUso", 1);
		PlayerPrefs.SetString("nomeGuitarra1", "FenderStrat");
		PlayerPrefs.SetString("corGuitarra1", "RGBA(0.800, 0.100, 0.100, 1.000)");
		GameObject pf = Host.Prefab("Guitarras/FenderStratPF");
		// tier 2 is what raises prices and skills by 59% in the assertions below.
		Campos(pf.AddComponent<variaveisGuitarras>(), "nome", "FenderStrat", "nomeJogo", "Fender Strat", "tier", 2, "estilo", 3, "som", 4);
		pf.AddComponent<giraGuitarras>();
		foreach (string s in new[] { "base", "adesivo" }) Cena.Filho(pf, s, typeof(MeshRenderer));
		GameObject captadores = Host.Prefab("LojaUpgrades/UIPanelCaptadores");
		Label(captadores, "NomeProduto");
		Cena.Filho(captadores, "UpgradeTo", typeof(UILabel), typeof(carregaTexto));
		// Six pickup levels, with level i costing 100 × i and giving 10 × i skill. For level 1 the
		// tier-2 guitar turns 100 into 159 and 10 into 15, dropping the fraction of 15.9.
		for (int i = 1; i <= 6; i++)
			Campos(Cena.Filho(captadores, "Estrela" + i, typeof(UISprite), typeof(variaveisProdutos)).GetComponent<variaveisProdutos>(),
				"preco", 100 * i, "skill", 10 * i, "som", i, "tempo", 600);
		Cena.Filho(Prompt("CompraProduto", typeof(promptUpgrade), typeof(compraProduto), "Skills", "TempodeCompra", "PrecoCompra"),
			"NomeUpgrade", typeof(UILabel), typeof(carregaTexto));
		Prompt("CompraAdesivo", typeof(promptAdesivo), typeof(compraUpgrade), "PrecoCompra");
		// The sticker texture is registered so that trying adesivo03 on finds an asset.
		Host.Assets["Adesivos/adesivo03"] = new Texture2D(1, 1);
		Host.Build("LojaUpgrades", () => {
			Cena.Persistentes();
			Cena.Obj("Main Camera", typeof(carregaUpgrades), typeof(tempoUpgrades), typeof(carregaMiniatura));
			foreach (string nome in new[] { "Camera", "GuitarraMiniatura", "Logo", "UIPadrao", "AnchorPoderes", "AnchorMarcasCores",
				"BarraPoder", "BarraPoderExtra", "VoltaLojaUpgrades", "BotaoJaComprada" }) Cena.Obj(nome);
			foreach (string nome in new[] { "Guitarra", "ProdutoNome", "TempoUpgrade" }) Cena.Label(nome);
			Cena.Obj("ProdutoEstilo", typeof(UILabel), typeof(carregaTexto));
			Cena.Obj("ObjMusica", typeof(AudioSource));
			Cena.Obj("UIPanelProdutos", typeof(UIDraggablePanel));
			foreach (string nome in new[] { "SpriteZoom", "Marcacao" }) Cena.Obj(nome, typeof(UISprite));
			Cena.Botao("Zoom", typeof(zoomGuitarra));
			Cena.Botao("TiraFoto", typeof(tirarFoto));
			Cena.Botao("Face", typeof(compartilharFotoGuitarra));
			GameObject produtos = Cena.Obj("GridUIProdutos", typeof(UICenterOnChild));
			string[] lojas = { "Adesivos", "Captadores", "Cordas", "Palhetas" };
			for (int i = 1; i <= 4; i++)
				Campos(Cena.Filho(produtos, "Produto" + i, typeof(BoxCollider), typeof(mudaUpgrades)).GetComponent<mudaUpgrades>(), "qualLoja", lojas[i - 1], "qualNumero", i);
			foreach (string moeda in new[] { "Dinheiro", "Estrelas" })
			{
				GameObject botao = Cena.Botao("BotaoCompra" + moeda, typeof(moedaUpgrade), typeof(promptProdutos));
				// Each buy button records its currency as CompraDinheiro or CompraEstrelas.
				botao.GetComponent<moedaUpgrade>().tipoMoeda = "Compra" + moeda;
				Label(botao, "Valor");
			}
			Cena.Botao("BotaoTempo", typeof(PromptPadrao)).GetComponent<PromptPadrao>().qualPrompt = "AcelerarCompra";
			GameObject adesivos = Cena.Filho(Cena.Filho(Cena.Obj("AnchorLoja"), "LojaAdesivos"), "GridAdesivos", typeof(UICenterOnChild));
			// Stickers adesivo00 to adesivo28 each cost 10 stars and give 20 skill. On the tier-2
			// guitar they cost 15 stars (15.9 without its fraction) and give 31 skill (31.8
			// without its fraction).
			for (int i = 0; i <= 28; i++)
				Campos(Cena.Filho(adesivos, "adesivo" + i.ToString("00"), typeof(BoxCollider), typeof(variaveisProdutos), typeof(mudaAdesivo)).GetComponent<variaveisProdutos>(),
					"nome", "adesivo" + i.ToString("00"), "estrelas", 10, "skill", 20, "estilo", 2);
		});
		// Gives the scene time to load the guitar, its miniature and the first panel before any
		// check.
		Host.RunSeconds(2.5f);
	}

	[Fact]
	public void UpgradesShopSellsAStickerAndTheNextPickupsLevelPricedByTheGuitarsTier()
	{
		PlayerPrefs.SetInt("dinheiro", 1000);
		PlayerPrefs.SetInt("estrelas", 20);
		// opened with a comma as the decimal mark: the guitar and its miniature keep their saved red
		NoBrasil(LojaUpgrades);
		// The red saved with points is read back exactly, even though the scene opened under a
		// comma culture.
		Assert.Equal(new Color(0.8f, 0.1f, 0.1f, 1f), GameObject.Find("base").renderer.material.color);
		Assert.Equal(new Color(0.8f, 0.1f, 0.1f, 1f), GameObject.Find("baseMiniatura").renderer.material.color);
		Assert.Equal("Fender Strat", Texto("ProdutoNome"));

		// a sticker: tried on the guitar, bought with stars, applied to the guitar in use
		Clica("adesivo03");
		Host.RunSeconds(0.5f);
		Texture adesivo = (Texture)Host.Assets["Adesivos/adesivo03"];
		// Clicking a sticker tries it on: the guitar's adesivo renderer takes the texture before
		// any purchase.
		Assert.Same(adesivo, GameObject.Find("adesivo").renderer.material.mainTexture);
		Assert.Equal("15", Valor("BotaoCompraEstrelas"));
		Clica("BotaoCompraEstrelas");
		Host.Frame();
		Assert.Equal("$ 15", Texto("PrecoCompra"));
		Clica("Yes");
		Host.RunSeconds(1f);
		// 20 stars minus the 15-star price leaves 5.
		Assert.Equal(5, PlayerPrefs.GetInt("estrelas"));
		Assert.Equal("adesivo03", PlayerPrefs.GetString("adesivoGuitarra1"));
		// The sticker's 31 skill is stored per guitar slot and reaches the points total.
		Assert.Equal(31, PlayerPrefs.GetInt("poderAdesivos1"));
		Assert.Equal(31, Comp<somaPontos>("ObjPontos").pontosAdesivo);
		Assert.Same(adesivo, GameObject.Find("adesivoMiniatura").renderer.material.mainTexture);
		// shown again it reads as bought; once another sticker is applied, it is on sale again
		Clica("adesivo03");
		Host.RunSeconds(1f);
		// A y of 266 is the on-screen position the tests check for a shown button; -500 is off
		// screen.
		Assert.Equal(266f, GameObject.Find("BotaoJaComprada").transform.localPosition.y, 2);
		// Stars are refilled so that a second sticker can be bought.
		PlayerPrefs.SetInt("estrelas", 20);
		Clica("adesivo05");
		Host.RunSeconds(0.5f);
		Clica("BotaoCompraEstrelas");
		Host.Frame();
		Clica("Yes");
		Host.RunSeconds(1f);
		Assert.Equal("adesivo05", PlayerPrefs.GetString("adesivoGuitarra1"));
		Clica("adesivo03");
		Host.RunSeconds(1f);
		Assert.Equal(266f, GameObject.Find("BotaoCompraEstrelas").transform.localPosition.y, 2);
		// Once adesivo05 is applied, adesivo03 shows the buy button again and hides the
		// already-bought one.
		Assert.Equal(-500f, GameObject.Find("BotaoJaComprada").transform.localPosition.y, 2);

		// the pickups' next level, priced for a tier-2 guitar, bought and shown as on order
		Clica("Produto2");
		Host.RunSeconds(1.5f);
		Assert.Equal("PICKUPS", Texto("NomeProduto"));
		Assert.Equal("UPGRADE TO LEVEL 1", Texto("UpgradeTo"));
		// The next pickup level is level 1, priced 159 on this guitar.
		Assert.Equal("159", Valor("BotaoCompraDinheiro"));
		Clica("BotaoCompraDinheiro");
		Host.Frame();
		Assert.Equal("PICKUPS", Texto("NomeUpgrade"));
		Assert.Equal("$ 159", Texto("PrecoCompra"));
		Assert.Equal("15", Texto("Skills"));
		Clica("Yes");
		Host.RunSeconds(1.5f);
		// 1000 minus 159 leaves 841.
		Assert.Equal(841, PlayerPrefs.GetInt("dinheiro"));
		// The ordered level and its 15 skill are stored under slot 1's keys, captadores1.
		Assert.Equal(1, PlayerPrefs.GetInt("captadores1Comprado"));
		Assert.Equal(15, PlayerPrefs.GetInt("poderCaptadores1Comprado"));
		DateTime chega = DateTime.ParseExact(PlayerPrefs.GetString("captadores1Tempo"), "dd/MM/yyyy-HH:mm:ss", null);
		Assert.InRange((chega - DateTime.Now).TotalSeconds, 590, 600);
		Assert.Matches(@"^(09:5\d|10:00)$", Texto("TempoUpgrade"));
		// The speed-up button is bound to the pickups order of slot 1 and moved on screen.
		Assert.Equal("captadores1", Comp<PromptPadrao>("BotaoTempo").tipoProduto);
		Assert.Equal(266f, GameObject.Find("BotaoTempo").transform.localPosition.y, 2);
		// while that level is on order its purchase prompt stays shut
		Clica("BotaoCompraDinheiro");
		Host.Frame();
		// A scale of zero means the purchase prompt stayed shut.
		Assert.Equal(Vector3.zero, GameObject.Find("CompraProduto").transform.localScale);
		// the strings are maxed on this guitar; with a second guitar put in use (its arrival prompt's Use) they are on sale again
		PlayerPrefs.SetInt("cordas1", 6);
		// The pickups panel is reused as the strings panel, because only its levels matter here.
		Host.Assets["LojaUpgrades/UIPanelCordas"] = Host.Assets["LojaUpgrades/UIPanelCaptadores"];
		Clica("Produto3");
		Host.RunSeconds(1.5f);
		Assert.Equal("MAX LEVEL", Texto("UpgradeTo"));
		PlayerPrefs.SetInt("quantidadeGuitarras", 2);
		PlayerPrefs.SetString("nomeGuitarra2", "FenderStrat");
		PlayerPrefs.SetString("corGuitarra2", "RGBA(0.100, 0.100, 0.800, 1.000)");
		// Guitar 2 has no strings level stored, so once it is in use the strings show level 1
		// again.
		Cena.Botao("Use", typeof(usaGuitarra)).GetComponent<usaGuitarra>().qualGuitaUsar = 2;
		Clica("Use");
		Host.RunSeconds(1f);
		Clica("Produto3");
		Host.RunSeconds(1.5f);
		Assert.Equal("UPGRADE TO LEVEL 1", Texto("UpgradeTo"));
		Assert.Equal(266f, GameObject.Find("BotaoCompraDinheiro").transform.localPosition.y, 2);

		Clica("Zoom");
		// Pressing Zoom swaps the zoom sprite to ZOOMOUT.
		Assert.Equal("ZOOMOUT", Comp<UISprite>("SpriteZoom").spriteName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ZoomedInTheGuitarsPhotoIsPostedToFacebookAndSavedToTheGalleryAndTheButtonsComeBack()
	{
		LojaUpgrades();
		// A logged-in session is needed for the photo post.
		Prime31.FacebookCombo.loginWithReadPermissions(new[] { "email" });
		Clica("Zoom");
		Host.Frame();

		Clica("Face");
		Host.RunSeconds(1f);
		// Exactly one Graph request is made: a photo post to the player's album.
		Assert.Equal(new[] { "POST me/photos" }, Prime31.Facebook.graphRequests);
		foreach (string botao in new[] { "Zoom", "TiraFoto" }) Assert.Equal(Vector3.one, GameObject.Find(botao).transform.localScale);
		// After posting, the zoom and photo buttons are back, while the logo stays hidden.
		Assert.Equal(Vector3.zero, GameObject.Find("Logo").transform.localScale);

		Clica("TiraFoto");
		Host.RunSeconds(1f);
		// Exactly one image is saved to the gallery, and its file exists on disk.
		Assert.True(System.IO.File.Exists(Assert.Single(EtceteraAndroid.savedImages)));
		foreach (string botao in new[] { "Zoom", "TiraFoto", "Face" }) Assert.Equal(Vector3.one, GameObject.Find(botao).transform.localScale);
		Assert.Empty(Host.Errors);
	}
}

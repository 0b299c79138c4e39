/*
 * Tests the game's translations. The first test opens the options screen in Portuguese and presses
 * the language button three times. After each press it checks the saved "lingua" preference and
 * the relabelled texts. The second test gathers every text id the sources under src ask for,
 * whether written out or built from numbers. It looks each id up in the En, Pt and Es resources
 * and collects every miss before asserting once.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using UnityEngine;
using Xunit;

public class LinguasTests : GameTest
{
	/// <summary>
	/// Each of these labels also gets carregaTexto, so these are the texts expected to change when
	/// the language changes; OpTitulo and LabelVoltar are checked below.
	/// </summary>
	static readonly string[] textos = { "TextoFace", "TextoSom", "TextoIdioma", "TextoConvide", "OpTitulo", "LabelVoltar" };

	static void Opcoes()
	{
		Host.Build("Opcoes", () => {
			Cena.Persistentes();
			Cena.Botao("Idioma", typeof(botoesOpcoes));
			Cena.Botao("Convide", typeof(botoesOpcoes));
			Cena.Label("IdiomaAtual");
			Cena.Label("GanhaDinheiro");
			Cena.Obj("GanhaIcone", typeof(UISprite));
			Cena.Obj("BackgroundOpt2", typeof(UISlicedSprite));
			foreach (string nome in textos) Cena.Obj(nome, typeof(UILabel), typeof(carregaTexto));
		});
		Host.Frames(2);
	}

	[Fact]
	public void IdiomaMovesPtToEsToEnToPtAndRelabelsTheScreen()
	{
		// This is set before the scene is built, so the screen opens in Portuguese. Each press
		// then moves Pt to Es, Es to En and En back to Pt.
		PlayerPrefs.SetString("lingua", "Pt");
		Opcoes();
		Assert.Equal("PORTUGUES", Texto("IdiomaAtual"));

		Clica("Idioma");
		Assert.Equal("Es", PlayerPrefs.GetString("lingua"));
		Assert.Equal("ESPANOL", Texto("IdiomaAtual"));
		Assert.Equal("OPCIONES", Texto("OpTitulo"));
		Assert.Equal("VOLVER", Texto("LabelVoltar"));

		Clica("Idioma");
		Assert.Equal("En", PlayerPrefs.GetString("lingua"));
		Assert.Equal("ENGLISH", Texto("IdiomaAtual"));
		Assert.Equal("OPTIONS", Texto("OpTitulo"));

		Clica("Idioma");
		Assert.Equal("Pt", PlayerPrefs.GetString("lingua"));
		Assert.Equal("OPÇÕES", Texto("OpTitulo"));
		Assert.Equal("VOLTAR", Texto("LabelVoltar"));
		Assert.Empty(Host.Errors);
	}

	static IEnumerable<string> IdsPedidos()
	{
		string raiz = System.AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(raiz, "Game.sln"))) raiz = Path.GetDirectoryName(raiz);
		foreach (string f in Directory.GetFiles(Path.Combine(raiz, "src"), "*.cs", SearchOption.AllDirectories))
		{
			string codigo = File.ReadAllText(f);
			// Matches ids written whole inside an XPath, such as @id='OpTitulo']. Quotes and plus
			// signs are excluded, so ids the code joins from pieces are skipped here and listed
			// below instead.
			foreach (Match m in Regex.Matches(codigo, "@id='([^'\"+]+)'\\]")) yield return m.Groups[1].Value;
			foreach (Match m in Regex.Matches(codigo, "TextoDinamico\\s*\\(\\s*\"([^\"]+)\"\\s*\\)")) yield return m.Groups[1].Value;
		}
		// ids the scripts build from a number: tutorial prompts, tier texts, loading tips, upgrades, stories
		foreach (int n in new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 12, 13, 14, 15, 16, 17, 18, 32, 1000 }) { yield return "tutTitulo" + n; yield return "tutTexto" + n; }
		// Yields tierMoral0 to tierMoral30, 31 ids.
		for (int n = 0; n <= 30; n++) yield return "tierMoral" + n;
		for (int n = 0; n <= 6; n++) { yield return "tierPassa" + n; yield return "tierFase" + n; }
		for (int n = 1; n <= 5; n++) yield return "tier" + n;
		yield return "tiernovo6";
		for (int n = 1; n <= 14; n++) yield return "dica" + n;
		for (int n = 1; n <= 4; n++) yield return "upgrades" + n;
		for (int n = 1; n <= 6; n++) yield return "hist-nome" + n;
		yield return "hist6-desafio1";
		// Challenge count for each story. Story 1 yields hist1-desafio1 through hist1-perdeu7, 21
		// ids; the five stories yield 31 × 3 = 93.
		int[] desafios = { 7, 7, 5, 7, 5 };
		for (int n = 1; n <= 5; n++)
			for (int m = 1; m <= desafios[n - 1]; m++)
				foreach (string k in new[] { "desafio", "ganhou", "perdeu" }) yield return "hist" + n + "-" + k + m;
	}

	[Fact]
	public void EveryIdTheScriptsAskForStandsInEveryLanguage()
	{
		List<string> faltam = new List<string>();
		foreach (string lingua in new[] { "En", "Pt", "Es" })
		{
			XmlDocument xml = new XmlDocument();
			xml.LoadXml(((TextAsset)Resources.Load("Linguas/" + lingua)).text);
			foreach (string id in IdsPedidos())
				if (xml.SelectSingleNode("rockLife/telas/string[@id='" + id + "']/text") == null) faltam.Add(lingua + ":" + id);
		}
		// Entries read as language:id, so one failure lists every gap. An id yielded twice is
		// reported twice.
		Assert.Empty(faltam);
	}
}

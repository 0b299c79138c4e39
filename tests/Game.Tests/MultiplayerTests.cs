// Job 24, online match: the Multiplayer screen searches a room (escolhaModoMPNovo), the players trade profiles
// (verificaMPNovo, variaveisMPNovo on "ObjMP"), the countdown loads GuitarUnity, scores cross the room during the gig
// and the result screens' online branch pays. Then the opponent dropping out, the cancel button and the version check.
using System;
using Prime31;
using UnityEngine;
using Xunit;

public class MultiplayerTests : GameTest
{

	// the stand-in opponent's profile, fields as verificaMPNovo sends them: ... pontos 9, fans 10, ..., versao 15, id 16, rank 17, song 18
	static string Perfil(string versao, string id, string musica)
	{
		// Fields are joined with "*|/" as the game sends them, 19 in all, indices 0 to 18. The
		// colour at 7 is written with dots, which the comma-decimal checks below depend on.
		return string.Join("*|/", "KURT", "Rival", "Os Rivais", "VAZIO", "JOHN", "RINGO", "Strato", "RGBA(0.063, 0.353, 0.647, 1.000)", "",
			"90", "300", "0", "0", "0", "5th", versao, id, "5th", musica);
	}

	/// <summary>
	/// Sets the player's profile as Conecta reads it back: AMY at 0, band at 2, Strato at 6 and the
	/// 100 points at 9. Also creates the prefabs the screens instantiate, which are the guitar
	/// miniature, the disconnected prompt, the default prompt and the update prompt.
	/// </summary>
	static void Jogador()
	{
		PlayerPrefs.SetString("personagemJogador", "AMY");
		PlayerPrefs.SetString("nomeBanda", "Os Testes");
		PlayerPrefs.SetString("baixistasEmUso", "john");
		PlayerPrefs.SetString("bateristasEmUso", "ringo");
		PlayerPrefs.SetInt("quantidadeGuitarras", 1);
		PlayerPrefs.SetInt("guitarraEmUso", 1);
		PlayerPrefs.SetString("nomeGuitarra1", "Strato");
		PlayerPrefs.SetString("corGuitarra1", "RGBA(0.984, 0.545, 0.004, 1.000)");
		PlayerPrefs.SetInt("pontosGuitarra1", 100);
		PlayerPrefs.SetInt("estamina", 3);
		PlayerPrefs.SetInt("tutorial", 20);
		// The miniature is built from this prefab. Its "base" renderer takes the guitar colour as
		// "baseMiniatura".
		GameObject pf = Host.Prefab("Guitarras/StratoPF");
		pf.AddComponent<variaveisGuitarras>();
		pf.AddComponent<giraGuitarras>();
		Cena.Filho(pf, "base", typeof(MeshRenderer));
		Cena.Filho(pf, "adesivo", typeof(MeshRenderer));
		GameObject prompt = Host.Prefab("UI/PromptDesconectado");
		Cena.Filho(Cena.Filho(prompt, "PromptBox"), "DesconectadoMP", typeof(BoxCollider), typeof(desconectadoMPNovo));
		Cena.Filho(Host.Prefab("UI/PromptPadrao"), "PromptBox");
		Host.Prefab("UI/AtualizaJogo").AddComponent<BoxCollider>().gameObject.AddComponent<atualizaJogoNovo>();
	}

	/// <summary>The Multiplayer screen (reached from Tiers' Band Battle, which set the stage "Multiplayer").</summary>
	static void Multiplayer()
	{
		Jogador();
		// This is the same id as the playerId of the score submitted below.
		PlayerPrefs.SetString("idGC", "jogador");
		PlayGameServices.submittedScores.Add(new GPGScore { leaderboardId = "YOUR_LEADERBOARD_ID", playerId = "jogador", value = 500 });
		PlayGameServices.authenticate();
		Host.Frame();
		Host.Build("Multiplayer", () => {
			Cena.Persistentes();
			Cena.Obj("ObjMP", typeof(variaveisMPNovo));
			Cena.Obj("Main Camera", typeof(telaMultiplayerNovo), typeof(verificaMPNovo));
			Cena.Obj("Camera");
			foreach (string op in new[] { "", "OP" })
			{
				foreach (string nome in new[] { "MeuPersonagem", "Vocal", "Baixista", "Baterista" }) Cena.Obj(nome + op, typeof(UISprite));
				foreach (string nome in new[] { "MascaraFoto", "MeuPersonagemFace", "MascaraFotoBaixista", "MeuBaixistaFace", "MascaraFotoBaterista", "MeuBateristaFace" })
					Cena.Obj(nome + op, typeof(UITexture));
				foreach (string nome in new[] { "NomeBanda", "MeusDados", "Rank" }) Cena.Label(nome + op);
				Cena.Label("PontosTotais" + op, "POINTS: ");
				Cena.Label("FansTotais" + op, "FANS: ");
				Cena.Obj("GuitarraMiniatura" + op);
			}
			Cena.Label("NomeGCOP");
			Cena.Label("Tempo");
			Cena.Obj("AberturaParticulasOP", typeof(ParticleEmitter));
			foreach (string nome in new[] { "PanelEscolha", "PanelProcurando", "PanelTentar", "PanelOponente" }) Cena.Obj(nome);
			Cena.Botao("Randomico", typeof(escolhaModoMPNovo));
			Cena.Botao("Amigo", typeof(escolhaModoMPNovo));
			Cena.Botao("Cancelar", typeof(cancelaMultiplayerNovo));
			Cena.Botao("TentarNovamente", typeof(tentarNovamenteNovo));
		});
		// These are set as Tiers' Band Battle leaves them, so the gig and result screens take the
		// online branch.
		somaPontos pontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		pontos.fase = "Multiplayer";
		pontos.multiplayer = 1;
		Host.Scenes["GuitarUnity"] = GuitarUnity;
		// Ganhou is built without the retry buttons and Perdeu with them.
		Host.Scenes["Ganhou"] = () => Resultado(false);
		Host.Scenes["Perdeu"] = () => Resultado(true);
	}

	// GuitarUnity as GigTests builds it, with the match's top panel; the persistent objects come along from the Multiplayer screen
	static void GuitarUnity()
	{
		// There are 18 songs, so index 4, the drawn song in these tests, and every profile song
		// field stay inside the playlist.
		SongData[] playlist = new SongData[18];
		for (int i = 0; i < 18; i++) playlist[i] = Cena.Musica("musica" + i, 10, 3);
		Cena.GuitarUnity(playlist);
		foreach (string nome in new[] { "MeuPersonagem", "MeuPersonagemOP" }) Cena.Obj(nome, typeof(UISprite));
		foreach (string nome in new[] { "PontosOponenteMP", "NomeMP", "NomeOponenteMP" }) Cena.Label(nome);
		foreach (string nome in new[] { "PanelCima", "PanelCimaMP" }) Cena.Obj(nome);
		foreach (string nome in new[] { "MeuPersonagemFace", "MeuPersonagemFaceOP" }) Cena.Obj(nome, typeof(UITexture));
		Cena.Obj("GuitarraMiniatura", typeof(MiniaturaGameplay));
	}

	// Ganhou and Perdeu hold the same named objects (Perdeu adds the retry buttons that a match switches off)
	static void Resultado(bool perdeu)
	{
		Cena.Obj("ObjMusica", typeof(AudioSource));
		Cena.Obj("Camera", perdeu ? typeof(telaPerdeu) : typeof(telaVenceu));
		for (int i = 1; i <= 4; i++) Cena.Obj("FaceContainer" + i);
		foreach (string nome in new[] { "CorNivel", "LinhaPT", "Objetivo1", "Objetivo2", "Objetivo3", "Icone" }) Cena.Obj(nome, typeof(UISprite));
		foreach (string nome in new[] { "DinheiroValor", "BonusValor", "Total", "Fans", "TotalFans", "Fase" }) Cena.Label(nome);
		foreach (string nome in new[] { "Flame1", "Flame2", "Flame3" }) Cena.Obj(nome, typeof(ParticleEmitter));
		foreach (string nome in new[] { "PanelDisco", "PanelPontos", "Guitarra" }) Cena.Obj(nome);
		if (!perdeu) return;
		foreach (string nome in new[] { "Retry", "SpecialRetry", "ProHelp" })
		{
			Cena.Botao(nome);
			Cena.Obj("Background" + nome, typeof(UISlicedSprite));
			Cena.Label("Label" + nome);
		}
		Cena.Obj("DestaqueSR", typeof(UISprite));
	}

	/// <summary>
	/// These are looked up on every use, so they find the objects of whichever scene is loaded.
	/// </summary>
	static variaveisMPNovo ObjMP { get { return Comp<variaveisMPNovo>("ObjMP"); } }
	static SongPlayer Player { get { return Comp<SongPlayer>("Guitar"); } }

	// Randomico: the room is made, the stand-in opponent joins, and the player's profile goes out
	static string[] Conecta()
	{
		Multiplayer();
		Host.Frame();
		Clica("Randomico");
		Assert.Equal(Vector3.one, GameObject.Find("PanelProcurando").transform.localScale);
		// The search gives 60 seconds. The timeout test waits 61 and expects "0".
		Assert.Equal("60", Texto("Tempo"));
		Assert.True(Host.RunUntil(() => GPGMultiplayer.sentMessages.Count > 0, 1f), "the profile was not sent");
		// StringSplitOptions.None keeps the empty field 8, so a full profile always splits into 19
		// entries, which the first test checks.
		return GPGMultiplayer.sentMessages[0].Split(new[] { "*|/" }, StringSplitOptions.None);
	}

	// ... and the opponent's profile comes back (its id is higher: its draw, song 4, is the one both play)
	static void Perfis()
	{
		Conecta();
		GPGMultiplayer.opponentSends(Perfil("0", "999999", "4"));
		Host.RunSeconds(0.5f);
	}

	static void Toca(int lane, float beat)
	{
		// This waits until one beat before the note, giving up after 15 s.
		Assert.True(Host.RunUntil(() => Player.GetCurrentBeat() >= beat - 1f, 15f), "the song never reached beat " + beat);
		Host.KeyDown(Cena.Teclas[lane]);
		Host.Frames(2);
		Host.KeyUp(Cena.Teclas[lane]);
		Host.Frame();
	}

	[Fact]
	public void ARandomMatchTradesProfilesPlaysTheDrawnSongAndTheBetterScoreWinsAndIsPaid()
	{
		string[] meu = Conecta();
		Assert.Equal(19, meu.Length);
		Assert.Equal("AMY", meu[0]);
		Assert.Equal("Os Testes", meu[2]);
		Assert.Equal("Strato", meu[6]);
		Assert.Equal("100", meu[9]);
		Assert.Equal("1st", meu[14]);
		Assert.Equal(ObjMP.idME, meu[16]);
		Assert.Equal(ObjMP.musica, meu[18]);
		Assert.Equal("POINTS: 100 - FANS: 0 - RANK: 1st", Texto("MeusDados"));
		// A 0.001 scale is how the screens hide a panel. Searching is closed once the profile has
		// gone out.
		Assert.Equal(new Vector3(0.001f, 0.001f, 1f), GameObject.Find("PanelProcurando").transform.localScale);

		GPGMultiplayer.opponentSends(Perfil("0", "999999", "4"));
		Host.RunSeconds(0.5f);
		Assert.Equal("Os Rivais", Texto("NomeBandaOP"));
		Assert.Equal("KURT", Comp<UISprite>("MeuPersonagemOP").spriteName);
		Assert.Equal("POINTS: 90 - FANS: 300 - RANK: 5th", Texto("MeusDadosOP"));
		Assert.NotNull(GameObject.Find("StratoMiniaturaOP"));
		Assert.Equal(Vector3.one, GameObject.Find("PanelOponente").transform.localScale);

		AteCena("GuitarUnity", 6f);
		// Starting the match costs one stamina, 3 down to 2. The lobby-only exits below leave it
		// at 3.
		Assert.Equal(2, PlayerPrefs.GetInt("estamina"));
		Host.Frames(3);
		Assert.Same(Comp<GuitarGameplay>("Guitar").Playlist[4], Player.Song);
		Assert.Equal("Os Rivais", Texto("NomeOponenteMP"));
		Assert.NotNull(GameObject.Find("StratoMiniatura"));

		GPGMultiplayer.opponentSends("5");
		// A message that is only a number is the opponent's score, and it is shown without waiting
		// a frame.
		Assert.Equal("5", Texto("PontosOponenteMP"));
		Toca(0, 8);
		Toca(1, 10);
		int enviados = GPGMultiplayer.sentMessages.Count;
		Host.Frame();
		// The frame after the notes, the player's shown score is sent as a bare number, the same
		// way the opponent's "5" arrived.
		Assert.Equal(Texto("PontosMP"), GPGMultiplayer.sentMessages[enviados]);
		// The score must beat the opponent's 5 for this match to end on Ganhou.
		Assert.True(Comp<GuitarGameplay>("Guitar").GetScore() > 5);

		Assert.True(Host.RunUntil(() => GPGMultiplayer.sentMessages.Contains("Acabou"), 10f));
		Host.RunSeconds(3f);
		// The player's own "Acabou" alone does not leave the gig.
		Assert.Equal("GuitarUnity", Application.loadedLevelName);	// waits for the opponent to finish
		GPGMultiplayer.opponentSends("Acabou");
		AteCena("Ganhou", 3f);
		Host.RunSeconds(3f);
		// The 90 is the opponent's pontos field from Perfil, not the player's own 100.
		Assert.Equal(9, PlayerPrefs.GetInt("dinheiro"));	// 90 / 12 and its bonus
		Assert.Equal(3, CryptoPlayerPrefs.GetInt("fans", 0));	// 90 / 35
		Assert.Equal(1, PlayerPrefs.GetInt("vitoriasMP"));
		Assert.Equal(1, PlayerPrefs.GetInt("statsVitoriasMP"));
		Cena.Botao("Avancar", typeof(volta));
		Clica("Avancar");
		AteCena("Multiplayer", 2f);	// back to the lobby, out of the room
		Assert.False(GPGMultiplayer.isConnected);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnOpponentWhoFinishesFirstWithMoreLeavesTheLossScreenTakingFansAndEndingTheStreak()
	{
		CryptoPlayerPrefs.SetInt("fans", 50);
		PlayerPrefs.SetInt("vitoriasMP", 3);
		Perfis();
		AteCena("GuitarUnity", 6f);
		Host.Frames(3);
		GPGMultiplayer.opponentSends("500");
		GPGMultiplayer.opponentSends("Acabou");
		Host.RunSeconds(3f);
		Assert.Equal("GuitarUnity", Application.loadedLevelName);	// the player still plays

		AteCena("Perdeu", 15f);
		Host.RunSeconds(3f);
		// This is the 50 fans set at the start minus the 3 taken.
		Assert.Equal(47, CryptoPlayerPrefs.GetInt("fans", 0));	// 100 points / 40
		Assert.Equal("-3", Texto("Fans"));
		// A loss resets the win streak set to 3 above.
		Assert.Equal(0, PlayerPrefs.GetInt("vitoriasMP"));
		Assert.Equal(1, PlayerPrefs.GetInt("statsDerrotasMP"));
		// In a match the loss screen switches off Retry.
		Assert.False(GameObject.Find("Retry").collider.enabled);
		Cena.Botao("Desistir", typeof(volta));
		Clica("Desistir");
		AteCena("Multiplayer", 2f);
		Assert.False(GPGMultiplayer.isConnected);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnOpponentDroppingOutOpensTheDisconnectedPromptAndCancelLeavesForTiers()
	{
		// nobody found in 60 s: the search ends
		GPGMultiplayer.opponentAvailable = false;
		Multiplayer();
		Host.Frame();
		Clica("Randomico");
		// This is one second past the 60-second search.
		Host.RunSeconds(61f);
		Assert.Equal("0", Texto("Tempo"));
		Assert.Equal(Vector3.one, GameObject.Find("PanelEscolha").transform.localScale);

		// on the screen, after the profiles: the prompt opens, the countdown stops
		GPGMultiplayer.opponentAvailable = true;
		Clica("Randomico");
		Assert.True(Host.RunUntil(() => GPGMultiplayer.sentMessages.Count > 0, 1f));
		GPGMultiplayer.opponentSends(Perfil("0", "999999", "4"));
		Host.RunSeconds(0.5f);
		GPGMultiplayer.opponentDisconnects();
		Assert.Same(GameObject.Find("Camera").transform, GameObject.Find("PromptDesconectado").transform.parent);
		Assert.Equal(Vector3.one, GameObject.Find("PanelEscolha").transform.localScale);
		// After 6 s still on the lobby with stamina untouched, the countdown to GuitarUnity has
		// stopped.
		Host.RunSeconds(6f);
		Assert.Equal("Multiplayer", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("estamina"));
		Clica("DesconectadoMP");
		Host.RunSeconds(1f);
		Assert.Null(GameObject.Find("PromptDesconectado"));
		Assert.Equal("Multiplayer", Application.loadedLevelName);

		// the backup verificaMPNovoBK, on a device writing decimals with a comma: the opponent's colour, and a reset stops its countdown
		verificaMPNovoBK bk = GameObject.Find("Main Camera").AddComponent<verificaMPNovoBK>();
		Host.Frame();
		NoBrasil(bk.completaMP);
		// The colour is compared outside NoBrasil, so ToString writes dots again. Only the parsing
		// ran under the comma culture.
		Assert.Equal("RGBA(0.063, 0.353, 0.647, 1.000)", bk.corTemp.ToString());
		bk.ResetaCena();
		Host.RunSeconds(61f);
		Assert.Equal("Multiplayer", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("estamina"));
		UnityEngine.Object.Destroy(bk);
		// and the player's own miniature drawn again on that device
		UnityEngine.Object.DestroyImmediate(GameObject.Find("StratoMiniatura"));
		NoBrasil(() => { Comp<telaMultiplayerNovo>("Main Camera").StartCoroutine("CarregaMiniatura"); Host.RunSeconds(0.5f); });
		Assert.Equal("RGBA(0.984, 0.545, 0.004, 1.000)", GameObject.Find("baseMiniatura").renderer.material.color.ToString());

		// cancel: out of the room, back to Tiers
		Clica("Randomico");
		Host.Frames(3);
		Assert.True(GPGMultiplayer.isConnected);
		// a second opponent on the same screen, on a comma-decimal device: its own points and fans, one miniature in its colour
		NoBrasil(() => { GPGMultiplayer.opponentSends(Perfil("0", "999999", "4")); Host.RunSeconds(0.5f); });
		Assert.Equal("POINTS: 90 - FANS: 300 - RANK: 5th", Texto("MeusDadosOP"));
		// A second profile on the same screen must replace the opponent's miniature, not add
		// another one.
		Assert.Equal(1, GameObject.Find("GuitarraMiniaturaOP").transform.childCount);
		Assert.Equal("RGBA(0.063, 0.353, 0.647, 1.000)", Comp<verificaMPNovo>("Main Camera").corTemp.ToString());
		Clica("Cancelar");
		Assert.False(GPGMultiplayer.isConnected);
		AteCena("Tiers", 1f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnOpponentLeavingDuringTheGigGivesTheWinThroughThePrompt()
	{
		Perfis();
		AteCena("GuitarUnity", 6f);
		Host.Frames(30);
		GPGMultiplayer.opponentLeaves();
		Assert.Same(GameObject.Find("CameraPrompt").transform, GameObject.Find("PromptDesconectado").transform.parent);
		Assert.Equal(10, GameObject.Find("DesconectadoMP").layer);
		Clica("DesconectadoMP");
		AteCena("Ganhou", 2f);
		Host.RunSeconds(3f);
		Assert.Equal(1, PlayerPrefs.GetInt("vitoriasMP"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnOpponentOnAnotherVersionSearchesAgainOrSendsThePlayerToUpdate()
	{
		// Version 2 sits between the opponents' "1" (older) and "3" (newer).
		PlayerPrefs.SetInt("versao", 2);
		Conecta();
		// older: the room is left and a new one searched; its opponent gets one profile
		GPGMultiplayer.opponentSends(Perfil("1", "999999", "4"));
		Host.RunSeconds(1f);
		Assert.True(GPGMultiplayer.isConnected);
		// Tempo reads "5" after the new room.
		Assert.Equal("5", Texto("Tempo"));
		// Leaving for a new room sends exactly one more profile, two in all.
		Assert.Equal(2, GPGMultiplayer.sentMessages.Count);

		// newer: the update prompt, whose button leaves for Tiers
		GPGMultiplayer.opponentSends(Perfil("3", "999999", "4"));
		Host.RunSeconds(0.5f);
		Clica("AtualizaJogo");
		Assert.False(GPGMultiplayer.isConnected);
		AteCena("Tiers", 1f);
		// The version exits never charge stamina.
		Assert.Equal(3, PlayerPrefs.GetInt("estamina"));
		Assert.Empty(Host.Errors);

		// the older lobby (verificaMP, variaveisMP on ObjMP): after an older opponent, and then during the match's countdown, the time goes one second a second;
		// the opponent's colour read on a device writing decimals with a comma
		Host.Build("Multiplayer", () => {
			Cena.Obj("Main Camera", typeof(verificaMP));
			foreach (string nome in new[] { "MeuPersonagemOP", "VocalOP", "BaixistaOP", "BateristaOP" }) Cena.Obj(nome, typeof(UISprite));
			foreach (string nome in new[] { "MascaraFotoOP", "MeuPersonagemFaceOP", "MascaraFotoBaixistaOP", "MeuBaixistaFaceOP", "MascaraFotoBateristaOP", "MeuBateristaFaceOP" })
				Cena.Obj(nome, typeof(UITexture));
			foreach (string nome in new[] { "Tempo", "RankOP", "NaoTemOP", "NomeGCOP", "NomeBandaOP", "PontosTotaisOP", "FansTotaisOP" }) Cena.Label(nome);
			foreach (string nome in new[] { "PanelProcurando", "PanelTentar", "PanelOponente", "GuitarraMiniaturaOP" }) Cena.Obj(nome);
			Cena.Obj("AberturaParticulasOP", typeof(ParticleEmitter));
		});
		variaveisMP mp = GameObject.Find("ObjMP").AddComponent<variaveisMP>();
		Host.RunSeconds(0.5f);
		mp.recebeDados(Perfil("1", "999999", "4"));
		// The countdown runs from the older profile. At 9.25 s the time reads 51, and 4.5 s later
		// it reads 47, so the second profile does not restart it.
		Host.RunSeconds(9.25f);
		Assert.Equal("51", Texto("Tempo"));
		NoBrasil(() => mp.recebeDados(Perfil("2", "999999", "4")));
		Host.RunSeconds(4.5f);
		Assert.Equal("47", Texto("Tempo"));
		Assert.Equal("RGBA(0.063, 0.353, 0.647, 1.000)", Comp<verificaMP>("Main Camera").corTemp.ToString());
		Assert.Empty(Host.Errors);
	}
}

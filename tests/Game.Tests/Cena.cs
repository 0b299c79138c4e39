// Builds the screens' named objects as the Unity scenes would hold them (the scenes themselves are not in the project).
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.Reset();
		PluginStandIns.Reset();
		// Each test gets Cena.Loading as the builder of the Loading scene, which both title-screen
		// paths pass through.
		Host.Scenes["Loading"] = Cena.Loading;
	}

	public void Dispose() { Host.Reset(); PluginStandIns.Reset(); }

	protected static T Comp<T>(string name) where T : Component
	{
		GameObject go = GameObject.Find(name);
		// GameObject.Find returns only active objects, so a missing or inactive one fails here
		// with its name instead of as a null reference later.
		Assert.True(go != null, "no active object " + name);
		return go.GetComponent<T>();
	}

	protected static string Texto(string name) { return Comp<UILabel>(name).text; }

	protected static void Clica(string name)
	{
		// Host.Click reports whether the object took the click; false fails the test with the
		// button's name.
		Assert.True(Host.Click(name), name + " did not take the click");
	}

	/// <summary>Runs a step on a phone that writes decimals with a comma (pt-BR).</summary>
	protected static void NoBrasil(Action passo)
	{
		CultureInfo cultura = CultureInfo.CurrentCulture;
		// pt-BR writes decimals with a comma; finally restores the previous culture even when the
		// step throws, so later tests keep theirs.
		CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
		try { passo(); }
		finally { CultureInfo.CurrentCulture = cultura; }
	}

	protected static void AteCena(string scene, float seconds = 10f)
	{
		// Runs the host until the named scene is loaded, up to the given seconds (10 by default),
		// failing with the current and wanted scene names.
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == scene, seconds), "still on " + Application.loadedLevelName + ", wanted " + scene);
	}
}

public static class Cena
{
	public static GameObject Obj(string name, params Type[] components)
	{
		return new GameObject(name, components);
	}

	public static GameObject Filho(GameObject pai, string name, params Type[] components)
	{
		// Host.Child makes the object under pai; the components are added to it afterwards.
		GameObject go = Host.Child(pai, name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	public static GameObject Botao(string name, params Type[] components)
	{
		GameObject go = Obj(name, components);
		go.AddComponent<BoxCollider>();
		return go;
	}

	public static UILabel Label(string name, string text = "")
	{
		UILabel label = Obj(name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>The objects that live across screens, as the title screen creates them.</summary>
	public static void Persistentes()
	{
		Obj("ObjCarregaXML", typeof(carregaXML));
		Obj("ObjPontos", typeof(somaPontos));
		Obj("ObjTelaLoading", typeof(telaLoading));
	}

	public static void Abertura()
	{
		Host.Build("Abertura", () => {
			Persistentes();
			Botao("JogarAbertura", typeof(volta));
			Label("JogarLabel");
			Label("FraseFace");
		});
	}

	public static void Loading()
	{
		Obj("CarregaFase", typeof(carregaFase));
		GameObject dica = Obj("Dica", typeof(UILabel), typeof(carregaTexto));
		dica.AddComponent<dicasLoading>();
	}

	public static readonly KeyCode[] Teclas = { KeyCode.A, KeyCode.S, KeyCode.D };

	/// <summary>A song at 120 bpm (2 beats a second) of that many seconds: one note every 2 beats from beat 8, lanes 0, 1, 2, 0, ...</summary>
	public static SongData Musica(string nome, int segundos, int notas)
	{
		SongData song = ScriptableObject.CreateInstance<SongData>();
		song.Name = nome;
		song.BeatsPerMinute = 120;
		// segundos*44100 samples of one channel at 44100 Hz last exactly segundos seconds: 30
		// gives 1323000 samples.
		song.BackgroundTrack = AudioClip.Create(nome, segundos * 44100, 1, 44100, false, false);
		// At 120 bpm note i lands on beat 8+2i in lane i%3: notas 4 gives beats 8, 10, 12, 14 (4,
		// 5, 6, 7 seconds) in lanes 0, 1, 2, 0.
		for (int i = 0; i < notas; i++) song.AddNote(8 + 2 * i, i % 3);
		return song;
	}

	/// <summary>GuitarUnity's objects as the gig's scripts look them up; the inspector gives SongPlayer and its AudioSource the Playlist's first song.</summary>
	public static GameObject GuitarUnity(SongData[] playlist)
	{
		GameObject nota = Host.Prefab("Nota");
		nota.AddComponent<MeshRenderer>();
		Obj("BotaoVoltaAndroid", typeof(botaoVoltaAndroid));
		GameObject guitar = Obj("Guitar", typeof(GuitarGameplay), typeof(SongPlayer), typeof(KeyboardControl), typeof(MainMenu), typeof(AudioSource));
		Filho(guitar, "Guitar Neck", typeof(MeshRenderer));
		GuitarGameplay gameplay = guitar.GetComponent<GuitarGameplay>();
		gameplay.NotePrefab = nota;
		gameplay.Playlist = playlist;
		// Only the first song is wired into SongPlayer and the AudioSource; an empty playlist
		// throws here.
		guitar.GetComponent<SongPlayer>().Song = playlist[0];
		guitar.audio.clip = playlist[0].BackgroundTrack;
		for (int i = 0; i < 3; i++)
		{
			GameObject botao = Botao("StringButton" + (i + 1), typeof(StringButton));
			// Key holds the KeyCode as an int: StringButton1, 2 and 3 take A, S and D in order.
			botao.GetComponent<StringButton>().Key = (int)Teclas[i];
			// Each string button gets Flame and Sparks children, plus a separate top-level sprite
			// Botao1 to Botao3 with its number.
			Filho(botao, "Flame", typeof(ParticleEmitter));
			Filho(botao, "Sparks", typeof(ParticleEmitter), typeof(MeshRenderer));
			Obj("Botao" + (i + 1), typeof(UISprite));
		}
		// Despausa is clickable through its own BoxCollider as a child of PlayPause, not built
		// with Botao.
		Filho(Obj("PlayPause"), "Despausa", typeof(BoxCollider), typeof(Despausa));
		Botao("Bullet", typeof(UIButton), typeof(bulletTime));
		Botao("Ajuda", typeof(UIButton), typeof(ajudaProfissional));
		// The remaining objects exist so the gig's scripts find them by name; each carries only
		// the components listed with it.
		foreach (string nome in new[] { "BonusPedal", "Bonus2x" }) Obj(nome, typeof(MeshRenderer));
		foreach (string nome in new[] { "particulas", "particulas2x", "Flame2x" }) Obj(nome, typeof(MeshRenderer), typeof(ParticleEmitter));
		foreach (string nome in new[] { "FlameCombo", "FlameBarraPoder", "FlameAjuda", "FlameMelhor", "FlameBarra", "FlamePontosBullet", "FlamePontosAjuda" })
			Obj(nome, typeof(ParticleEmitter));
		foreach (string nome in new[] { "BarraMeta", "BarraMusica", "SetaTutorial", "SetaTutorialPedal", "SetaTutorialPro", "FundoAjuda", "FundoPedal", "Contagem", "Combo" })
			Obj(nome, typeof(UISprite));
		foreach (string nome in new[] { "PontosMP", "Pontos", "PontosAjudaTxt", "Melhor", "MetaPontos" }) Label(nome);
		foreach (string nome in new[] { "RaioCordasCentro", "RaioCordasEsquerda", "RaioCordasDireita", "Braco", "Preenchimento", "Multiplier", "PontosBullet", "PontosAjuda", "CameraPrompt" })
			Obj(nome);
		Obj("Dificuldade", typeof(UILabel), typeof(carregaTexto));
		Obj("fogo2x", typeof(ParticleSystem));
		Obj("Fundo", typeof(UITexture));
		Obj("Main Camera", typeof(Camera));
		Obj("Topo", typeof(AudioSource));
		// The Guitar object carries gameplay, song player, keyboard input, menu and audio source
		// together.
		return guitar;
	}
}

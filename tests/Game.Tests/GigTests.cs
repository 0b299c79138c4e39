// Job 3, play a gig: MainMenu starts the Playlist's song, the lanes' keys (StringButton.Key) or touches hit the notes,
// GuitarGameplay/SongPlayer score them, and the end loads Ganhou or Perdeu. Then the pedals, the pause and tutorial prompt 0.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Sets up the gig scene and plays it through the harness: GuitarUnity writes the save keys, builds
/// the scene with a two-song playlist and then overrides the score object's skill and multiplier,
/// and Toca steps frames until the SongPlayer reaches a beat before tapping a lane key. The tests
/// then check the hit and miss counts, the score label, whether Ganhou or Perdeu loads and the best
/// score stored under "musica1". They also cover the Bullet pedal, Pro help, Esc pause and the
/// first-gig tutorial prompts, where "tutorial" 0 instead of 20 makes Playlist[0] play.
/// </summary>
public class GigTests : GameTest
{
	/// <summary>GuitarUnity as the scripts look it up. Playlist[0] is the tutorial's song.</summary>
	public static void GuitarUnity(int tutorial, int skill)
	{
		// These keys are written before Host.Build so the scene's scripts find them when they
		// start. The tutorial value picks the song: 20 starts Playlist[1], 0 starts Playlist[0]
		// behind the prompt.
		PlayerPrefs.SetInt("tutorial", tutorial);
		PlayerPrefs.SetString("pedaisEmUso", "distorcao");
		PlayerPrefs.SetInt("pedaisPontos", 30);
		PlayerPrefs.SetInt("ajudaPro", 2);
		// The prompt prefab must be registered before the build, because the tutorial test expects
		// the scene to open it on its own.
		PromptTutorial();
		Host.Build("GuitarUnity", () => {
			Cena.Persistentes();
			// The win test expects six possible notes for this song, five hit and one missed, and
			// checks that count against possivel.
			Cena.GuitarUnity(new[] { Cena.Musica("primeiroShow", 20, 6), Cena.Musica("musica", 20, 6) });
		});
		// Skill and multiplier are set after the build, so they replace whatever the scene loaded.
		// Skill is 60 in the regular tests and 400 in the first-gig test.
		somaPontos pontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		pontos.skill = skill;
		pontos.multiplier = 1.5f;
	}

	static void PromptTutorial()
	{
		GameObject prompt = Host.Prefab("UI/PromptTutorial");
		Cena.Filho(prompt, "Titulo", typeof(UILabel), typeof(carregaTexto));
		Cena.Filho(prompt, "Frase", typeof(UILabel), typeof(carregaTexto));
		// The button is named "Ok" in this prefab, and the tutorial test finds it by that exact
		// name through transform.Find.
		GameObject ok = Cena.Filho(prompt, "Ok", typeof(BoxCollider), typeof(botaoTutorial));
		Cena.Filho(ok, "BackgroundOk", typeof(UISlicedSprite));
		Cena.Filho(ok, "LabelOk", typeof(UILabel));
		GameObject retry = Cena.Filho(prompt, "Retry", typeof(BoxCollider));
		Cena.Filho(retry, "BackgroundRetry", typeof(UISlicedSprite));
		Cena.Filho(retry, "LabelRetry", typeof(UILabel));
	}

	/// <summary>
	/// Both components are looked up on "Guitar" at each access rather than cached.
	/// </summary>
	static GuitarGameplay Gameplay { get { return Comp<GuitarGameplay>("Guitar"); } }
	static SongPlayer Player { get { return Comp<SongPlayer>("Guitar"); } }

	// Runs until the note of that beat is on the line (the StringButtons), then taps its lane's key.
	static void Toca(int lane, float beat)
	{
		// For Toca(0, 8) this waits until beat 7 is reached, and the test fails with the beat in
		// its message if 15 s pass first.
		Assert.True(Host.RunUntil(() => Player.GetCurrentBeat() >= beat - 1f, 15f), "the song never reached beat " + beat);
		Host.KeyDown(Cena.Teclas[lane]);
		// The key is held for two frames, then released, then one more frame runs so the hit is
		// counted before the caller asserts.
		Host.Frames(2);
		Host.KeyUp(Cena.Teclas[lane]);
		Host.Frame();
	}

	[Fact]
	public void NotesHitByTheirLanesScoreAndAGigOverTheGoalSavesTheBestAndLoadsGanhou()
	{
		GuitarUnity(20, 60);
		Host.Frames(3);
		Assert.True(Player.IsPlaying());
		// With tutorial 20 the song that plays is Playlist[1], not the tutorial's song.
		Assert.Same(Gameplay.Playlist[1], Player.Song);

		Toca(0, 8);
		Assert.Equal(1f, Gameplay.GetNumNotesHit());
		float primeira = Gameplay.GetScore();
		Assert.True(primeira > 0);
		// The on-screen score is the score rounded down, for example 37.8 shows as "37".
		Assert.Equal(Mathf.Floor(primeira).ToString(), Texto("Pontos"));
		// For i = 1..4 this taps lanes 1, 2, 0, 1 at beats 10, 12, 14, 16, which gives five hits
		// in all.
		for (int i = 1; i < 5; i++) Toca(i % 3, 8 + 2 * i);
		Assert.Equal(5f, Gameplay.GetNumNotesHit());
		Assert.True(Gameplay.GetScore() > 60);

		// the last note goes by untouched
		Assert.True(Host.RunUntil(() => Gameplay.GetNumNotesMissed() == 1, 5f));
		AteCena("Ganhou", 15f);
		somaPontos pontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		Assert.Equal(5f, pontos.acertos);
		Assert.Equal(1f, pontos.erros);
		Assert.Equal(6, pontos.possivel);
		// The saved best is the final pontuacao cut to an int.
		Assert.Equal((int)pontos.pontuacao, PlayerPrefs.GetInt("musica1"));
		Assert.Empty(Host.Errors);

		// a stopped timer keeps its time when the next one starts
		Timer timer = new Timer();
		timer.StartTimer("primeiro");
		Host.RunSeconds(1f);
		timer.StopTimer();
		timer.StartTimer("segundo");
		Host.RunSeconds(1f);
		timer.StopTimer();
		// The 1 is a precision of one decimal place. The total is about 1 s + 1 s = 2 s.
		Assert.Equal(1f, timer.GetTime("primeiro"), 1);
		Assert.Equal(2f, timer.GetTotalTime(), 1);
	}

	[Fact]
	public void AGigUnderTheGoalLoadsPerdeuAndKeepsTheBetterBest()
	{
		GuitarUnity(20, 60);
		// Set after the build but before any frame runs, and the label still shows it, so the best
		// is read on a later frame.
		PlayerPrefs.SetInt("musica1", 500);
		Host.Frames(3);
		Assert.Equal("BEST: 500", Texto("Melhor"));
		// Only one note is hit, so the other five of the six count as errors and the gig falls
		// short of the goal.
		Toca(0, 8);

		AteCena("Perdeu", 30f);
		Assert.Equal(5f, GameObject.Find("ObjPontos").GetComponent<somaPontos>().erros);
		// A score lower than the stored 500 leaves it unchanged.
		Assert.Equal(500, PlayerPrefs.GetInt("musica1"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BulletTimeSlowsTheSongForAWhileAndProHelpSpendsOneAjudaPro()
	{
		GuitarUnity(20, 60);
		Host.Frames(3);

		// Bullet halves both the time scale and the guitar's pitch, and a second click is refused
		// while it is active.
		Clica("Bullet");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(0.5f, Comp<AudioSource>("Guitar").pitch);
		Assert.False(Host.Click("Bullet"));
		Host.RunSeconds(6.2f);	// pedaisPontos 30: 3 s of game time at half speed
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, Comp<AudioSource>("Guitar").pitch);

		// Waiting past beat 4 lets the song get under way before Ajuda, which must score at least
		// one hit.
		Assert.True(Host.RunUntil(() => Player.GetCurrentBeat() > 4f, 5f));
		Clica("Ajuda");
		Assert.True(Gameplay.GetNumNotesHit() > 0);
		Assert.True(Gameplay.GetScore() > 0);
		// One Ajuda uses one of the two set by GuitarUnity, and a second click is refused.
		Assert.Equal(1, PlayerPrefs.GetInt("ajudaPro"));
		Assert.False(Host.Click("Ajuda"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EscPausesTheSongAndDespausaPlaysItOn()
	{
		GuitarUnity(20, 60);
		// Ten frames let the song start before Esc is pressed.
		Host.Frames(10);

		Host.KeyDown(KeyCode.Escape);
		Host.Frame();
		Host.KeyUp(KeyCode.Escape);
		// The beat is taken right after the pause, so 30 frames later it must not have moved.
		float beat = Player.GetCurrentBeat();
		Host.Frames(30);
		Assert.False(Player.IsPlaying());
		Assert.Equal(beat, Player.GetCurrentBeat());
		// The pause panel is shown at scale one and hidden at scale zero.
		Assert.Equal(Vector3.one, GameObject.Find("PlayPause").transform.localScale);

		Clica("Despausa");
		Host.Frames(30);
		Assert.True(Player.IsPlaying());
		// After Despausa, 30 frames must move the song more than 1.5 beats past the paused beat.
		Assert.True(Player.GetCurrentBeat() > beat + 1.5f);
		Assert.Equal(Vector3.zero, GameObject.Find("PlayPause").transform.localScale);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheFirstGigWaitsForThePromptsOkAndPromptZeroHoldsTheSongUntilTheFirstLaneIsTapped()
	{
		GuitarUnity(0, 400);
		Host.Frames(3);
		somaPontos pontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		// Before the prompt's Ok is pressed, controleTutorial holds 1000 and the song waits.
		Assert.Equal(1000, pontos.controleTutorial);
		Assert.False(Player.IsPlaying());

		Host.Click(GameObject.Find("PromptTutorial").transform.Find("Ok").gameObject);
		Host.Frame();
		Assert.True(Player.IsPlaying());
		Assert.Same(Gameplay.Playlist[0], Player.Song);

		// Prompt 0 appears within 6 s of play and sets controleTutorial to 0.
		Assert.True(Host.RunUntil(() => GameObject.Find("PromptTutorial") != null, 6f));
		Assert.Equal(0, pontos.controleTutorial);
		float beat = Player.GetCurrentBeat();
		Host.KeyDown(KeyCode.A);	// the lane stays shut while the prompt stands
		Host.Frames(30);
		Host.KeyUp(KeyCode.A);
		Assert.False(Player.IsPlaying());
		Assert.Equal(beat, Player.GetCurrentBeat());
		Assert.Equal(0f, Gameplay.GetNumNotesHit());

		// Closing prompt 0 is not enough, and the song stays stopped until a lane is tapped.
		Host.Click(GameObject.Find("PromptTutorial").transform.Find("Ok").gameObject);
		Host.Frames(2);
		Assert.Null(GameObject.Find("PromptTutorial"));
		Assert.False(Player.IsPlaying());

		Clica("StringButton1");	// the arrow's lane, by touch
		Host.Frame();
		Assert.True(Player.IsPlaying());
		Host.Frame();
		Assert.Equal(1f, Gameplay.GetNumNotesHit());
		Host.Frames(5);	// then prompt 1 stops the song again
		Assert.Equal(1, pontos.controleTutorial);
		Assert.False(Player.IsPlaying());
		Assert.Empty(Host.Errors);

		// OK brings the pedal's prompt; the pedal brings the pros' prompt while the pedal's still stands
		Host.Click(GameObject.Find("PromptTutorial").transform.Find("Ok").gameObject);
		Assert.True(Host.RunUntil(() => pontos.controleTutorial == 2, 5f));
		Clica("Bullet");
		Assert.True(Host.RunUntil(() => pontos.controleTutorial == 3, 15f));
		Host.RunSeconds(1f);
		GameObject prompt = GameObject.Find("PromptTutorial");
		Assert.Equal(Vector3.one, prompt.transform.localScale);
		// The prompt opened over the pedal's one is expected at full size and on layer 10.
		Assert.Equal(10, prompt.transform.Find("Ok").gameObject.layer);
		Assert.Empty(Host.Errors);
	}
}

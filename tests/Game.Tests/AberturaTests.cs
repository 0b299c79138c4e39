/*
 * Drives the title screen through GameTest: each test builds Abertura, runs two frames, clicks the
 * play button and waits for a target scene. A fresh save passes through Loading to the character
 * choice; a saved character goes through Loading to the gig.
 */
using UnityEngine;
using Xunit;

public class AberturaTests : GameTest
{
	[Fact]
	public void JogarOnAFreshSaveGoesThroughLoadingToTheCharacterChoice()
	{
		Cena.Abertura();
		Host.Frames(2);
		Assert.Equal("PLAY", Texto("JogarLabel"));
		Assert.Equal("Like us on Facebook!", Texto("FraseFace"));

		Clica("JogarAbertura");
		AteCena("EscolhePersonagem");

		Assert.Equal(new[] { "Loading", "EscolhePersonagem" }, Host.LoadedScenes);
		Assert.Equal(400, GameObject.Find("ObjPontos").GetComponent<somaPontos>().skill);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void JogarWithACharacterChosenGoesToTheFirstGig()
	{
		PlayerPrefs.SetString("personagemJogador", "AMY");
		Cena.Abertura();
		Host.Frames(2);

		Clica("JogarAbertura");
		AteCena("Loading");
		Host.Frame();
		// Checked one frame after Loading is reached, before the wait for the gig.
		Assert.NotEqual("", Texto("Dica"));
		AteCena("GuitarUnity");
		Assert.Equal(new[] { "Loading", "GuitarUnity" }, Host.LoadedScenes);
	}
}

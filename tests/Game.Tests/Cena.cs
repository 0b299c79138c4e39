// Builds the screens' named objects as the Unity scenes would hold them (the scenes themselves are not in the project).
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.Reset();
		PluginStandIns.Reset();
		Host.Scenes["Loading"] = Cena.Loading;
	}

	public void Dispose() { Host.Reset(); PluginStandIns.Reset(); }

	protected static T Comp<T>(string name) where T : Component
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, "no active object " + name);
		return go.GetComponent<T>();
	}

	protected static string Texto(string name) { return Comp<UILabel>(name).text; }

	protected static void Clica(string name)
	{
		Assert.True(Host.Click(name), name + " did not take the click");
	}

	protected static void AteCena(string scene, float seconds = 10f)
	{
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
}

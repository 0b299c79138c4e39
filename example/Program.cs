// The start: does Unity's part for the title screen. It builds the Abertura objects, runs frames, clicks Play,
// builds the Loading screen when it is reached, and prints the texts shown and each scene reached.
using System;
using UnityEngine;

public static class Program
{
	static UILabel Label(string name)
	{
		return new GameObject(name).AddComponent<UILabel>();
	}

	public static void Main()
	{
		// Registered before the first frame, so that when Application.LoadLevel("Loading") takes
		// effect at the end of a frame, Host builds these objects.
		Host.Scenes["Loading"] = () => {
			new GameObject("CarregaFase").AddComponent<carregaFase>();
			GameObject dica = new GameObject("Dica");
			dica.AddComponent<UILabel>();
			dica.AddComponent<carregaTexto>();
			dica.AddComponent<dicasLoading>();
		};
		// Build creates all of these objects first and only then runs their Awake, so each Awake
		// can already find the others.
		Host.Build("Abertura", () => {
			new GameObject("ObjCarregaXML").AddComponent<carregaXML>();
			new GameObject("ObjPontos").AddComponent<somaPontos>();
			new GameObject("ObjTelaLoading").AddComponent<telaLoading>();
			GameObject jogar = new GameObject("JogarAbertura");
			jogar.AddComponent<BoxCollider>();
			jogar.AddComponent<volta>();
			Label("JogarLabel");
			Label("FraseFace");
		});
		Console.WriteLine("Scene: " + Application.loadedLevelName);
		// Two frames give every component its Start and its first Update before the labels are
		// read.
		Host.Frames(2);
		Console.WriteLine("JogarLabel: " + GameObject.Find("JogarLabel").GetComponent<UILabel>().text);
		Console.WriteLine("FraseFace: " + GameObject.Find("FraseFace").GetComponent<UILabel>().text);

		Console.WriteLine("Click: JogarAbertura");
		Host.Click("JogarAbertura");
		string shown = Application.loadedLevelName;
		bool dicaShown = false;
		// Checked before each frame. Each new scene name is printed once, and the Dica text is
		// printed the first time it is not empty. The loop ends on a scene other than Loading or
		// Abertura, or after 10 simulated seconds.
		Host.RunUntil(() => {
			if (Application.loadedLevelName != shown)
			{
				shown = Application.loadedLevelName;
				Console.WriteLine("Scene: " + shown);
			}
			GameObject dica = GameObject.Find("Dica");
			if (!dicaShown && dica != null && dica.GetComponent<UILabel>().text != "")
			{
				dicaShown = true;
				Console.WriteLine("Dica: " + dica.GetComponent<UILabel>().text);
			}
			return shown != "Loading" && shown != "Abertura";
		}, 10f);
		foreach (string error in Host.Errors) Console.WriteLine("Error: " + error);
	}
}

using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour
{																	// ESCOLHE A MUSICA DA PLAYLIST E COMECA O SHOW (GuitarGameplay.StartPlaying)
	protected GuitarGameplay GuitarGameplay;
	
	void Start ()
	{
		GuitarGameplay = GetComponent<GuitarGameplay>();
		StartCoroutine("IniciaMusica");
	}
	
	IEnumerator IniciaMusica ()
	{
		yield return null;	// espera o Start do GuitarGameplay e do SongPlayer
		
		if (GameObject.Find("ObjMP")) {
			// MULTIPLAYER: os dois tocam a musica sorteada pelo servidor (verificaMPNovo sorteia, o oponente recebe em musicaOP)
			variaveisMPNovo oponente = GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>();
			int sorteio = int.Parse(oponente.servidor == 1 ? oponente.musica : oponente.musicaOP);
			GuitarGameplay.StartPlaying(sorteio, sorteio);
		} else if (PlayerPrefs.GetInt("tutorial") == 0) {
			// FIRST GIG: o prompt 1000 abre o tutorial, o OK dele (botaoTutorial) chama IniciaTutorial
			GuitarGameplay.TutorialViaBotao(1000);
		} else if (PlayerPrefs.GetInt("tutorial") == 1) {
			IniciaTutorial();
		} else {
			// a musica 0 é a do tutorial, as outras são sorteadas como no multiplayer
			int qual = Random.Range(1, GuitarGameplay.GetPlaylist().Length);
			GuitarGameplay.StartPlaying(qual, qual);
		}
	}
	
	// Começa a musica do tutorial (chamado pelo OK do prompt 1000).
	public void IniciaTutorial ()
	{
		GuitarGameplay.StartPlaying(0, 0);
	}
}

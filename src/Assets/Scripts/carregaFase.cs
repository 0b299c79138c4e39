/*
 * Acts as a loading step. It reads the target scene name from the telaLoading component and may
 * fade out the persistent music. It then frees unused assets and a garbage collection, and loads
 * that scene after 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class carregaFase : MonoBehaviour
{
	private AudioSource som;
	
	// Use this for initialization
	void Start ()
	{
		if (GameObject.Find ("ObjMusica")) {
			som = GameObject.Find ("ObjMusica").GetComponent<AudioSource> ();
		
			string qualFase = GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().qualFase;
		
			// The music fades to silence over one second only for these scene names; for any other
			// target it keeps playing.
			if (qualFase == "GuitarUnity" || qualFase == "LojaUpgrades" || qualFase == "LojaManagers" || qualFase == "LojaMusicos" || qualFase == "LojaInstrumentos" || qualFase == "LojaGuitarras" || qualFase == "Tiers") {
				iTween.AudioTo (GameObject.Find ("ObjMusica"), iTween.Hash ("audiosource", som, "volume", 0, "time", 1));
			}
		}
		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
		StartCoroutine ("carregaNovaFase");
	}
	
	public IEnumerator carregaNovaFase ()
	{
		yield return new WaitForSeconds (1.5f);
		Application.LoadLevel (GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().qualFase);
	}
}

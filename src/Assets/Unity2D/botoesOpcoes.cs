/*
 * Handles the options screen buttons according to each object's name. Language cycles through Pt,
 * Es and En and reloads the texts, Som toggles mute and saves it in PlayerPrefs "volume", and
 * Convide opens the name-change prompt. Start sets every label from the saved state and keeps
 * Convide disabled until the tutorial passes step 14. OnApplicationPause pays a one-time money
 * bonus and sets leftApp, which OpenFacebookPage checks to decide whether to open the web page
 * instead of the app link.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class botoesOpcoes : MonoBehaviour
{

		/// <summary>
		/// Set by OnApplicationPause. OpenFacebookPage reads it one second after opening the app
		/// link and then clears it.
		/// </summary>
		private bool leftApp;

		void OnClick ()
		{
				// The switch uses this GameObject's name, so one script can serve several buttons;
				// any other name does nothing.
				switch (name) {
				case "Idioma":
						// Cycles Pt → Es → En → Pt. The else branch covers En and also any other
						// or missing saved value, so those switch to Pt.
						if (PlayerPrefs.GetString ("lingua") == "Pt") {
								GameObject.Find ("ObjCarregaXML").GetComponent<carregaXML> ().Recarrega ("Es");
								GameObject.Find ("IdiomaAtual").GetComponent<UILabel> ().text = "ESPANOL";
								// After the reload, Textos fetches every label on the screen
								// again.
								Textos ();
						} else if (PlayerPrefs.GetString ("lingua") == "Es") {
								GameObject.Find ("ObjCarregaXML").GetComponent<carregaXML> ().Recarrega ("En");
								GameObject.Find ("IdiomaAtual").GetComponent<UILabel> ().text = "ENGLISH";
								Textos ();
						} else {
								GameObject.Find ("ObjCarregaXML").GetComponent<carregaXML> ().Recarrega ("Pt");
								GameObject.Find ("IdiomaAtual").GetComponent<UILabel> ().text = "PORTUGUES";
								Textos ();
						}
						break;

				case "Som":
						// A missing "volume" key counts as sound on, so the first press mutes.
						// Mute saves 0, and unmute saves 1 and sets volume to 0.5.
						if (!PlayerPrefs.HasKey ("volume") || PlayerPrefs.GetInt ("volume") != 0) {
								AudioListener.volume = 0;
								GameObject.Find ("ObjMusica").GetComponent<AudioSource> ().audio.volume = 0;
								PlayerPrefs.SetInt ("volume", 0);
								GameObject.Find ("TextoSom").GetComponent<carregaTexto> ().TextoDinamico ("opcoes4");
						} else {
								AudioListener.volume = .5f;
								GameObject.Find ("ObjMusica").GetComponent<AudioSource> ().audio.volume = .5f;
								PlayerPrefs.SetInt ("volume", 1);
								GameObject.Find ("TextoSom").GetComponent<carregaTexto> ().TextoDinamico ("opcoes3");
						}
						break;
				case "Convide":
						AbrePromptNome ();
						break;
				}
		}

		IEnumerator OpenFacebookPage ()
		{
				GameObject.Find ("Convide").collider.enabled = false;
				Application.OpenURL ("fb://profile/YOUR_PAGE_ID");
				yield return new WaitForSeconds (1);
				if (leftApp) {
						leftApp = false;
				} else {
						Application.OpenURL ("https://www.facebook.com/YOUR_PAGE");
				}
		}

		/// <summary>
		/// Sets leftApp, restores Convide's collider, and pays the bonus the first time this runs.
		/// </summary>
		void OnApplicationPause ()
		{
				leftApp = true;
				// Turns the collider back on only after tutorial step 14, the same rule Start
				// uses.
				GameObject.Find ("Convide").collider.enabled = PlayerPrefs.GetInt ("tutorial") > 14;
				if (!PlayerPrefs.HasKey ("curtiuFace")) {
						// Worked example: dinheiro 50 becomes 60 and statsDinheiro rises by 10.
						// Setting curtiuFace stops later pauses from paying again.
						PlayerPrefs.SetInt ("dinheiro", PlayerPrefs.GetInt ("dinheiro") + 10);
						PlayerPrefs.SetInt ("statsDinheiro", PlayerPrefs.GetInt ("statsDinheiro") + 10);
						PlayerPrefs.SetInt ("curtiuFace", 1);
						GameObject.Find ("GanhaIcone").GetComponent<UISprite> ().enabled = false;
						GameObject.Find ("GanhaDinheiro").GetComponent<UILabel> ().text = string.Empty;
				}

		}

		/// <summary>
		/// Syncs the screen with saved state: hides the reward once it has been claimed, and picks
		/// the Facebook, language and sound texts.
		/// </summary>
		void Start ()
		{
				if (PlayerPrefs.HasKey ("curtiuFace")) {
						GameObject.Find ("GanhaIcone").GetComponent<UISprite> ().enabled = false;
						GameObject.Find ("GanhaDinheiro").GetComponent<UILabel> ().text = string.Empty;
				}
				var ehLogado = FacebookCombo.isSessionValid ();
				if (ehLogado) {
						GameObject.Find ("TextoFace").GetComponent<carregaTexto> ().TextoDinamico ("opcoes5");
				} else {
						GameObject.Find ("TextoFace").GetComponent<carregaTexto> ().TextoDinamico ("opcoes6");
				}

				// Any value other than Pt or Es, including no saved value, is shown as ENGLISH.
				if (PlayerPrefs.GetString ("lingua") == "Pt") {
						GameObject.Find ("IdiomaAtual").GetComponent<UILabel> ().text = "PORTUGUES";
				} else if (PlayerPrefs.GetString ("lingua") == "Es") {
						GameObject.Find ("IdiomaAtual").GetComponent<UILabel> ().text = "ESPANOL";
				} else {
						GameObject.Find ("IdiomaAtual").GetComponent<UILabel> ().text = "ENGLISH";
				}

				// Up to tutorial step 14 the second options panel is greyed out and Convide can't
				// be clicked.
				if (PlayerPrefs.GetInt ("tutorial") <= 14) {
						GameObject.Find ("BackgroundOpt2").GetComponent<UISlicedSprite> ().color = new Color (.5f, .5f, .5f, 1);
						GameObject.Find ("Convide").collider.enabled = false;
				}

				if (!PlayerPrefs.HasKey ("volume") || PlayerPrefs.GetInt ("volume") != 0) {
						GameObject.Find ("TextoSom").GetComponent<carregaTexto> ().TextoDinamico ("opcoes3");
				} else {
						GameObject.Find ("TextoSom").GetComponent<carregaTexto> ().TextoDinamico ("opcoes4");
				}
		}

		/// <summary>
		/// Reloads every options label through carregaTexto, repeating Start's login and sound
		/// choices; it runs after each language change.
		/// </summary>
		void Textos ()
		{
				var ehLogado = FacebookCombo.isSessionValid ();
				if (ehLogado) {
						GameObject.Find ("TextoFace").GetComponent<carregaTexto> ().TextoDinamico ("opcoes5");
				} else {
						GameObject.Find ("TextoFace").GetComponent<carregaTexto> ().TextoDinamico ("opcoes6");
				}
				if (!PlayerPrefs.HasKey ("volume") || PlayerPrefs.GetInt ("volume") != 0) {
						GameObject.Find ("TextoSom").GetComponent<carregaTexto> ().TextoDinamico ("opcoes3");
				} else {
						GameObject.Find ("TextoSom").GetComponent<carregaTexto> ().TextoDinamico ("opcoes4");
				}
				GameObject.Find ("TextoIdioma").GetComponent<carregaTexto> ().TextoDinamico ("opcoes1");
				GameObject.Find ("TextoConvide").GetComponent<carregaTexto> ().TextoDinamico ("opcoes2");
				GameObject.Find ("OpTitulo").GetComponent<carregaTexto> ().TextoDinamico ("opcoes0");
				GameObject.Find ("LabelVoltar").GetComponent<carregaTexto> ().TextoDinamico ("promptBack");
		}

		/// <summary>
		/// Replaces any existing PromptPadrao with a new one under the Camera at z -300. It fills
		/// that prompt's PromptBox with UsarFotoFace content, then pops the box in from scale 0
		/// with an easeOutBack tween.
		/// </summary>
		public void AbrePrompt ()
		{
				if (GameObject.Find ("PromptPadrao")) {
						// DestroyImmediate removes the old prompt at once, so the name lookups
						// below can't find the old PromptBox.
						DestroyImmediate (GameObject.Find ("PromptPadrao"));
				}
				GameObject promptPadrao = Instantiate (Resources.Load ("UI/PromptPadrao")) as GameObject;
				promptPadrao.name = "PromptPadrao";
				promptPadrao.transform.parent = GameObject.Find ("Camera").transform;
				promptPadrao.transform.localPosition = new Vector3 (0, 0, -300);
				promptPadrao.transform.localScale = new Vector3 (1, 1, 1);
				// Must run before the PromptBox lookups below, because it finds PromptBox by name
				// to parent the content.
				carregaPrompt ();
				GameObject.Find ("PromptBox").transform.localScale = new Vector3 (0, 0, 0);
				iTween.ScaleTo (GameObject.Find ("PromptBox"), iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", .5f, "easetype", "easeOutBack"));
	
		}

		private void carregaPrompt ()
		{
				GameObject prefab = Resources.Load ("UI/UsarFotoFace") as GameObject;
				GameObject usarFotoFace = Instantiate (prefab) as GameObject;
				usarFotoFace.transform.parent = GameObject.Find ("PromptBox").transform;
				usarFotoFace.name = "UsarFotoFace";
				usarFotoFace.transform.localPosition = new Vector3 (0, 0, 0);
				usarFotoFace.transform.localScale = new Vector3 (1, 1, 1);
		}

		/// <summary>
		/// Same steps as AbrePrompt but with MudaNome content; the Convide button opens it.
		/// </summary>
		public void AbrePromptNome ()
		{
				if (GameObject.Find ("PromptPadrao")) {
						DestroyImmediate (GameObject.Find ("PromptPadrao"));
				}
				GameObject promptPadrao = Instantiate (Resources.Load ("UI/PromptPadrao")) as GameObject;
				promptPadrao.name = "PromptPadrao";
				promptPadrao.transform.parent = GameObject.Find ("Camera").transform;
				promptPadrao.transform.localPosition = new Vector3 (0, 0, -300);
				promptPadrao.transform.localScale = new Vector3 (1, 1, 1);
				carregaPromptNome ();
				GameObject.Find ("PromptBox").transform.localScale = new Vector3 (0, 0, 0);
				iTween.ScaleTo (GameObject.Find ("PromptBox"), iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", .5f, "easetype", "easeOutBack"));
	
		}

		private void carregaPromptNome ()
		{
				GameObject prefab = Resources.Load ("UI/MudaNome") as GameObject;
				GameObject mudaNome = Instantiate (prefab) as GameObject;
				mudaNome.transform.parent = GameObject.Find ("PromptBox").transform;
				mudaNome.name = "MudaNome";
				mudaNome.transform.localPosition = new Vector3 (0, 0, 0);
				mudaNome.transform.localScale = new Vector3 (1, 1, 1);
		}

		

}

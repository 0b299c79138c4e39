/*
 * Confirms the band name typed in the tutorial. On click it saves the label text as nomeBanda and
 * shows it in the Banda label. It also starts the SetaVersus arrow bouncing, sets the tutorial
 * step to 15, re-enables the play and back buttons, and shrinks the tutorial prompt. SetaNome runs
 * at the end of that shrink and removes PromptPadrao. PromptTutorial builds a numbered tutorial
 * prompt under the Camera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class nomeBanda : MonoBehaviour
{
		public string nomeDaBanda;
		public somaPontos objPontos;
		private GameObject prompt;

		private void OnClick ()
		{
			objPontos = GameObject.Find ("ObjPontos").GetComponent<somaPontos> ();
			// The name is accepted only when the label is neither empty nor still showing
			// validaNome's initial text. Otherwise the click does nothing.
			if (GameObject.Find ("LabelInput").GetComponent<UILabel> ().text != string.Empty && GameObject.Find ("LabelInput").GetComponent<UILabel> ().text != GameObject.Find ("LabelInput").GetComponent<validaNome> ().textoInicial) {
				PlayerPrefs.SetString ("nomeBanda", GameObject.Find ("LabelInput").GetComponent<UILabel> ().text);
				GameObject.Find ("Banda").GetComponent<UILabel> ().text = PlayerPrefs.GetString ("nomeBanda");
				GameObject.Find ("SetaVersus").GetComponent<UISprite> ().enabled = true;
				iTween.MoveTo (GameObject.Find ("SetaVersus"), iTween.Hash ("position", new Vector3 (60, 190, -100), "time", .5f, "islocal", true, "loopType", "pingPong"));
				PlayerPrefs.SetInt ("tutorial", 15);
				GameObject.Find ("Jogar").GetComponent<UIButton> ().isEnabled = true;
				GameObject.Find ("BackgroundJogar").GetComponent<UISlicedSprite> ().color = new Color (1, 1, 1, 1);
				GameObject.Find ("VoltarPrincipal").collider.enabled = true;
				GameObject.Find ("BackgroundVoltaPrincipal").GetComponent<UISlicedSprite> ().color = new Color (1, 1, 1, 1);
				iTween.ScaleTo (GameObject.Find ("PromptTutorial"), iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", .5f, "easetype", "easeInBack", "oncomplete", "SetaNome", "oncompletetarget", gameObject));
			}
		}

		void SetaNome ()
		{
				// DestroyImmediate removes the prompt at once, before unused assets are unloaded
				// and memory is collected.
				DestroyImmediate (GameObject.Find ("PromptPadrao"));
				Resources.UnloadUnusedAssets ();
				GC.Collect ();
		}

		void PromptTutorial (int qualTutorial)
		{
			// Only step 17 has a prefab here. Its title and text come from the keys tutTitulo17
			// and tutTexto17.
			switch (qualTutorial) {
			case 17:
					prompt = Instantiate (Resources.Load ("UI/PromptTutorialNome")) as GameObject;
					break;
			}
			objPontos.controleTutorial = qualTutorial;
			prompt.name = "PromptTutorial";
			prompt.transform.parent = GameObject.Find ("Camera").transform;
			prompt.transform.localPosition = new Vector3 (0, 0, -300);
			prompt.transform.localScale = new Vector3 (.1f, .1f, .1f);
			prompt.transform.FindChild ("Titulo").GetComponent<carregaTexto> ().TextoDinamico ("tutTitulo" + qualTutorial);
			prompt.transform.FindChild ("Frase").GetComponent<carregaTexto> ().TextoDinamico ("tutTexto" + qualTutorial);
			iTween.ScaleTo (GameObject.Find ("PromptTutorial"), iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", .5f, "easetype", "easeOutBack"));

		}

}

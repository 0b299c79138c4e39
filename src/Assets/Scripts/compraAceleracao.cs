/*
 * Handles the buttons of a prompt that spends stars, the estrelas value, to make a timed delivery
 * arrive now. Yes with enough stars closes the prompt. Half a second later, Comprou rewrites the
 * product's saved timestamp to the current time, deducts valor, and reschedules Android local
 * notifications for every pending guitar and every timed category. With too few stars, it shrinks
 * the AcelerarCompra panel, and SemDinheiro then shows a warning. Any other button just closes the
 * prompt. FechaPrompt and SemDinheiro run as iTween oncomplete callbacks aimed at this object.
 */
using UnityEngine;
using System.Collections;

public class compraAceleracao : MonoBehaviour
{
	/// <summary>
	/// Cost in stars, compared against estrelas on click and deducted in Comprou.
	/// </summary>
	public int valor;
	
	/// <summary>
	/// When produto is "guitarra", tipo is itself the timestamp key; otherwise the key is tipo
	/// followed by "Tempo".
	/// </summary>
	public string produto;
	public string tipo;
	
	void OnClick ()
	{
		// The action is chosen by this GameObject's name, so the same script serves both buttons.
		if (name == "Yes") {
			// The stars are only checked here; the deduction waits until Comprou runs.
			if (PlayerPrefs.GetInt ("estrelas") >= valor) {
				iTween.ScaleTo (GameObject.Find ("PromptBox"), iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
				StartCoroutine (Comprou ());
			} else {
				iTween.ScaleTo (GameObject.Find ("AcelerarCompra"), iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 0.3f, "oncomplete", "SemDinheiro", "oncompletetarget", gameObject));
			}
		} else {
			iTween.ScaleTo (GameObject.Find ("PromptBox"), iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
		}
	}
	
	IEnumerator Comprou ()
	{
		yield return new WaitForSeconds (0.5f);
		if (produto != "guitarra") {
			// A stored "0" means nothing is pending, so nothing is written or charged.
			if (PlayerPrefs.GetString (tipo + "Tempo") != "0") {
				// Written in the dd/MM/yyyy-HH:mm:ss format that the ParseExact calls below read
				// back. Because the format keeps whole seconds, the extra 0.1 s is dropped and the
				// stored time is the current second.
				PlayerPrefs.SetString (tipo + "Tempo", System.DateTime.Now.AddSeconds (0.1f).ToString ("dd/MM/yyyy-HH:mm:ss"));
				PlayerPrefs.SetInt ("estrelas", PlayerPrefs.GetInt ("estrelas") - valor);
			}
		} else {
			if (PlayerPrefs.GetString (tipo) != "0") {
				PlayerPrefs.SetString (tipo, System.DateTime.Now.AddSeconds (0.1f).ToString ("dd/MM/yyyy-HH:mm:ss"));
				PlayerPrefs.SetInt ("estrelas", PlayerPrefs.GetInt ("estrelas") - valor);
			}
		}
		
		// Reschedules a notification for each guitar numbered 1 to quantidadeGuitarras whose
		// entregaGuitarra flag is 0.
		if (PlayerPrefs.GetInt ("quantidadeGuitarras") > 0) {
			for (int i = 1; i <= PlayerPrefs.GetInt ("quantidadeGuitarras"); i++) {
				if (PlayerPrefs.GetInt ("entregaGuitarra" + i) == 0) {
					System.DateTime agora = System.DateTime.Now;
					// The guitar's time is parsed with the same format used when timestamps are
					// written here.
					System.DateTime tempo = System.DateTime.ParseExact (PlayerPrefs.GetString ("tempoGuitarra" + i), "dd/MM/yyyy-HH:mm:ss", null);
					// The delay is the seconds until arrival, rounded up; for example, 12.3 s left
					// gives 13. A time that has already passed gives zero or a negative delay.
					int diferenca = (int)Mathf.Ceil ((float)(tempo.Subtract (agora).TotalSeconds));
						
					EtceteraAndroid.scheduleNotification (diferenca, "The guitar " + PlayerPrefs.GetString ("nomeJogoGuitarra" + i) + " has arrived!", "Let's rock!", "The instrument " + PlayerPrefs.GetString ("nomeJogoGuitarra" + i) + " has arrived!", string.Empty);
				}
			}
		}
			
		// The same steps repeat for each timed category. Each needs its key present and not "0",
		// and the notification text uses the name saved under the category's NomeComprado key.
		if (PlayerPrefs.HasKey ("pedaisTempo") && PlayerPrefs.GetString ("pedaisTempo") != "0") {
			System.DateTime agora = System.DateTime.Now;
			System.DateTime tempo = System.DateTime.ParseExact (PlayerPrefs.GetString ("pedaisTempo"), "dd/MM/yyyy-HH:mm:ss", null);
			int diferenca = (int)Mathf.Ceil ((float)(tempo.Subtract (agora).TotalSeconds));
			
			EtceteraAndroid.scheduleNotification (diferenca, "The instrument " + PlayerPrefs.GetString ("pedaisNomeComprado") + " has arrived!", "Let's rock!", "The instrument " + PlayerPrefs.GetString ("pedaisNomeComprado") + " has arrived!", string.Empty);
			                       
		}
		if (PlayerPrefs.HasKey ("baixosTempo") && PlayerPrefs.GetString ("baixosTempo") != "0") {
			System.DateTime agora = System.DateTime.Now;
			System.DateTime tempo = System.DateTime.ParseExact (PlayerPrefs.GetString ("baixosTempo"), "dd/MM/yyyy-HH:mm:ss", null);
			int diferenca = (int)Mathf.Ceil ((float)(tempo.Subtract (agora).TotalSeconds));
			
			EtceteraAndroid.scheduleNotification (diferenca, "The instrument " + PlayerPrefs.GetString ("baixosNomeComprado") + " has arrived!", "Let's rock!", "The instrument " + PlayerPrefs.GetString ("baixosNomeComprado") + " has arrived!", string.Empty);
			                       
		}
		if (PlayerPrefs.HasKey ("amplificadoresTempo") && PlayerPrefs.GetString ("amplificadoresTempo") != "0") {
			System.DateTime agora = System.DateTime.Now;
			System.DateTime tempo = System.DateTime.ParseExact (PlayerPrefs.GetString ("amplificadoresTempo"), "dd/MM/yyyy-HH:mm:ss", null);
			int diferenca = (int)Mathf.Ceil ((float)(tempo.Subtract (agora).TotalSeconds));
			
			EtceteraAndroid.scheduleNotification (diferenca, "The instrument " + PlayerPrefs.GetString ("amplificadoresNomeComprado") + " has arrived!", "Let's rock!", "The instrument " + PlayerPrefs.GetString ("amplificadoresNomeComprado") + " has arrived!", string.Empty);
			                       
		}
		if (PlayerPrefs.HasKey ("bateriasTempo") && PlayerPrefs.GetString ("bateriasTempo") != "0") {
			System.DateTime agora = System.DateTime.Now;
			System.DateTime tempo = System.DateTime.ParseExact (PlayerPrefs.GetString ("bateriasTempo"), "dd/MM/yyyy-HH:mm:ss", null);
			int diferenca = (int)Mathf.Ceil ((float)(tempo.Subtract (agora).TotalSeconds));
			
			EtceteraAndroid.scheduleNotification (diferenca, "The instrument " + PlayerPrefs.GetString ("bateriasNomeComprado") + " has arrived!", "Let's rock!", "The instrument " + PlayerPrefs.GetString ("bateriasNomeComprado") + " has arrived!", string.Empty);
			                       
		}
		
		// From here on the categories are band members, so the text says the person has joined the
		// band instead of that an instrument arrived.
		if (PlayerPrefs.HasKey ("vocaisTempo") && PlayerPrefs.GetString ("vocaisTempo") != "0") {
			System.DateTime agora = System.DateTime.Now;
			System.DateTime tempo = System.DateTime.ParseExact (PlayerPrefs.GetString ("vocaisTempo"), "dd/MM/yyyy-HH:mm:ss", null);
			int diferenca = (int)Mathf.Ceil ((float)(tempo.Subtract (agora).TotalSeconds));
			EtceteraAndroid.scheduleNotification (diferenca, PlayerPrefs.GetString ("vocaisNomeComprado") + " has joined your band!", "Let's rock!", PlayerPrefs.GetString ("vocaisNomeComprado") + " has joined your band!", string.Empty);
		}
		
		if (PlayerPrefs.HasKey ("baixistasTempo") && PlayerPrefs.GetString ("baixistasTempo") != "0") {
			System.DateTime agora = System.DateTime.Now;
			System.DateTime tempo = System.DateTime.ParseExact (PlayerPrefs.GetString ("baixistasTempo"), "dd/MM/yyyy-HH:mm:ss", null);
			int diferenca = (int)Mathf.Ceil ((float)(tempo.Subtract (agora).TotalSeconds));
			EtceteraAndroid.scheduleNotification (diferenca, PlayerPrefs.GetString ("baixistasNomeComprado") + " has joined your band!", "Let's rock!", PlayerPrefs.GetString ("baixistasNomeComprado") + " has joined your band!", string.Empty);
		}
		
		if (PlayerPrefs.HasKey ("bateristasTempo") && PlayerPrefs.GetString ("bateristasTempo") != "0") {
			System.DateTime agora = System.DateTime.Now;
			System.DateTime tempo = System.DateTime.ParseExact (PlayerPrefs.GetString ("bateristasTempo"), "dd/MM/yyyy-HH:mm:ss", null);
			int diferenca = (int)Mathf.Ceil ((float)(tempo.Subtract (agora).TotalSeconds));
			EtceteraAndroid.scheduleNotification (diferenca, PlayerPrefs.GetString ("bateristasNomeComprado") + " has joined your band!", "Let's rock!", PlayerPrefs.GetString ("bateristasNomeComprado") + " has joined your band!", string.Empty);
		}
			
		if (PlayerPrefs.HasKey ("roadiesTempo") && PlayerPrefs.GetString ("roadiesTempo") != "0") {
			System.DateTime agora = System.DateTime.Now;
			System.DateTime tempo = System.DateTime.ParseExact (PlayerPrefs.GetString ("roadiesTempo"), "dd/MM/yyyy-HH:mm:ss", null);
			int diferenca = (int)Mathf.Ceil ((float)(tempo.Subtract (agora).TotalSeconds));
			EtceteraAndroid.scheduleNotification (diferenca, PlayerPrefs.GetString ("roadiesNomeComprado") + " has joined your band!", "Let's rock!", PlayerPrefs.GetString ("roadiesNomeComprado") + " has joined your band!", string.Empty);
		}
		
		if (PlayerPrefs.HasKey ("produtoresTempo") && PlayerPrefs.GetString ("produtoresTempo") != "0") {
			System.DateTime agora = System.DateTime.Now;
			System.DateTime tempo = System.DateTime.ParseExact (PlayerPrefs.GetString ("produtoresTempo"), "dd/MM/yyyy-HH:mm:ss", null);
			int diferenca = (int)Mathf.Ceil ((float)(tempo.Subtract (agora).TotalSeconds));
			EtceteraAndroid.scheduleNotification (diferenca, PlayerPrefs.GetString ("produtoresNomeComprado") + " has joined your band!", "Let's rock!", PlayerPrefs.GetString ("produtoresNomeComprado") + " has joined your band!", string.Empty);
		}
		
		if (PlayerPrefs.HasKey ("empresariosTempo") && PlayerPrefs.GetString ("empresariosTempo") != "0") {
			System.DateTime agora = System.DateTime.Now;
			System.DateTime tempo = System.DateTime.ParseExact (PlayerPrefs.GetString ("empresariosTempo"), "dd/MM/yyyy-HH:mm:ss", null);
			int diferenca = (int)Mathf.Ceil ((float)(tempo.Subtract (agora).TotalSeconds));
			EtceteraAndroid.scheduleNotification (diferenca, PlayerPrefs.GetString ("empresariosNomeComprado") + " has joined your band!", "Let's rock!", PlayerPrefs.GetString ("empresariosNomeComprado") + " has joined your band!", string.Empty);
		}
			
	}
	
	
	/// <summary>
	/// Runs when the prompt's shrink tween ends, and removes the whole prompt.
	/// </summary>
	private void FechaPrompt ()
	{
		DestroyImmediate (GameObject.Find ("PromptPadrao"));
	}
	
	private void SemDinheiro ()
	{
		// Loads the insufficient-funds warning, parents it under PromptBox at the local origin
		// with unit scale, and then pops it in from zero scale.
		GameObject aviso = Instantiate (Resources.Load ("UI/DinheiroInsuficiente")) as GameObject;
		aviso.name = "DinheiroInsuficiente";
		aviso.transform.parent = GameObject.Find ("PromptBox").transform;
		aviso.transform.localPosition = new Vector3 (0, 0, 0);
		aviso.transform.localScale = new Vector3 (1, 1, 1);
		iTween.ScaleFrom (aviso, iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 0.5f, "easetype", "easeOutBack"));

	}
	
}

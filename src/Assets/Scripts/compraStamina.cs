/*
 * Handles the buttons of the stamina purchase prompt. Yes with at least precoStamina stars deducts
 * the price at once and closes the prompt. Half a second later it sets estamina to 10, disables
 * PlanoControle's collider and enables Retry's. With too few stars, it shows the
 * insufficient-funds warning. VoltaLojaStamina restores those two colliders and removes
 * PromptStamina immediately, and any other button just closes the prompt.
 */
using UnityEngine;
using System.Collections;

public class compraStamina : MonoBehaviour
{
	public int precoStamina = 5;

	void OnClick ()
	{
		if (name == "Yes") {
			if (PlayerPrefs.GetInt ("estrelas") >= precoStamina) {
				// Here the charge happens before Comprou's delay, not after it.
				PlayerPrefs.SetInt ("estrelas", PlayerPrefs.GetInt ("estrelas") - precoStamina);
				iTween.ScaleTo (GameObject.Find ("PromptBox"), iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
				StartCoroutine (Comprou ());
			} else {
				iTween.ScaleTo (GameObject.Find ("CompraStamina"), iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 0.3f, "oncomplete", "SemDinheiro", "oncompletetarget", gameObject));
			}
		} else if (name == "VoltaLojaStamina") {
			// Each object is looked up first, so the step is skipped when that object is not in
			// the scene.
			if (GameObject.Find ("Retry")) {
				GameObject.Find ("Retry").collider.enabled = true;
			}
			if (GameObject.Find ("PlanoControle")) {
				GameObject.Find ("PlanoControle").collider.enabled = false;
			}
			DestroyImmediate (GameObject.Find ("PromptStamina"));
		} else {
			iTween.ScaleTo (GameObject.Find ("PromptBox"), iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
		}
	}
	
	IEnumerator Comprou ()
	{
		yield return new WaitForSeconds (0.5f);
		
		iTween.ScaleTo (GameObject.Find ("PromptBox"), iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
		
		// Stamina is set to 10, not increased by 10.
		PlayerPrefs.SetInt ("estamina", 10);
		if (GameObject.Find ("PlanoControle")) {
			GameObject.Find ("PlanoControle").collider.enabled = false;
		}
		if (GameObject.Find ("Retry")) {
			GameObject.Find ("Retry").collider.enabled = true;
		}
		
	}
	
	private void FechaPrompt ()
	{
		// Destroys both PromptPadrao and PromptStamina when the close tween finishes.
		DestroyImmediate (GameObject.Find ("PromptPadrao"));
		DestroyImmediate (GameObject.Find ("PromptStamina"));
	}
	
	private void SemDinheiro ()
	{
		GameObject aviso = Instantiate (Resources.Load ("UI/DinheiroInsuficiente")) as GameObject;
		aviso.name = "DinheiroInsuficiente";
		aviso.transform.parent = GameObject.Find ("PromptBox").transform;
		aviso.transform.localPosition = new Vector3 (0, 0, 0);
		aviso.transform.localScale = new Vector3 (1, 1, 1);
		iTween.ScaleFrom (aviso, iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 0.5f, "easetype", "easeOutBack"));

	}
	
}

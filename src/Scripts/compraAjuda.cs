/*
 * Handles the buttons of the buy-help prompt. Price and quantity are read from PromptAjuda's
 * valorAjudaProfissional on every click. A Yes click with enough estrelas deducts the price and
 * closes the prompt. Half a second later it adds the quantity to ajudaPro, refreshes the
 * TotalAjuda label and unlocks an achievement the first time. Without enough stars it shows a
 * warning instead, and any button not named Yes just closes the prompt.
 */
using UnityEngine;
using System.Collections;

public class compraAjuda : MonoBehaviour {
	
	public int precoAjuda;
	public int quantidadeAjuda;
	
	void OnClick () {
		
		precoAjuda = GameObject.Find ("PromptAjuda").GetComponent<valorAjudaProfissional>().valorFinal;
		quantidadeAjuda = GameObject.Find ("PromptAjuda").GetComponent<valorAjudaProfissional>().quantidadeFinal;
		
		if (name == "Yes"){ // if it's the Yes button that was clicked
			if (PlayerPrefs.GetInt("estrelas") >= precoAjuda){
				
				// Stars are deducted at once, e.g. 20 stars and price 9 leave 11, while the help
				// is only credited later in Comprou.
				PlayerPrefs.SetInt ("estrelas", PlayerPrefs.GetInt("estrelas") - precoAjuda);
				
				iTween.ScaleTo(GameObject.Find ("PromptBox"),iTween.Hash("scale",new Vector3 (0f,0f,0f),"time",0.5f,"easetype","easeInBack","oncomplete","FechaPrompt","oncompletetarget",gameObject));
				
				StartCoroutine ("Comprou");
				
				
				
			}else{
				// The buy box shrinks first, and SemDinheiro adds the warning once that tween
				// completes.
				iTween.ScaleTo(GameObject.Find ("CompraAjuda"),iTween.Hash("scale",new Vector3 (0f,0f,0f),"time",0.3f,"oncomplete","SemDinheiro","oncompletetarget",gameObject));
			}
		}else{
			iTween.ScaleTo(GameObject.Find ("PromptBox"),iTween.Hash("scale",new Vector3 (0f,0f,0f),"time",0.5f,"easetype","easeInBack","oncomplete","FechaPrompt","oncompletetarget",gameObject));
		}
	}
	
	IEnumerator Comprou(){
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(GameObject.Find ("PromptBox"),iTween.Hash("scale",new Vector3 (0f,0f,0f),"time",0.5f,"easetype","easeInBack","oncomplete","FechaPrompt","oncompletetarget",gameObject));
		PlayerPrefs.SetInt("ajudaPro", PlayerPrefs.GetInt ("ajudaPro")+quantidadeAjuda);
		GameObject.Find ("TotalAjuda").GetComponent<carregaTexto>().TextoDinamico("gameplay14");
		
		// The count is put in front of whatever text TextoDinamico leaves on the label.
		GameObject.Find ("TotalAjuda").GetComponent<UILabel>().text = PlayerPrefs.GetInt ("ajudaPro").ToString()+" "+ GameObject.Find ("TotalAjuda").GetComponent<UILabel>().text;
		
		// The rl14 key is set even when the player is not signed in, so the unlock is tried and
		// contagemAchievs counted only once.
		if (!PlayerPrefs.HasKey ("rl14")){
			if(Prime31.PlayGameServices.isSignedIn()){
			Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER", true);
			}
			PlayerPrefs.SetInt ("rl14",1);
			PlayerPrefs.SetInt ("contagemAchievs",PlayerPrefs.GetInt("contagemAchievs")+1);
		}
	}
	
	void FechaPrompt(){
		// Destroys the prompt immediately and then releases assets no longer referenced.
		DestroyImmediate(GameObject.Find ("PromptPadrao"));
		Resources.UnloadUnusedAssets ();
	}
	void SemDinheiro(){
				// The warning is placed at the center of PromptBox and grows in from zero scale.
				GameObject aviso = Instantiate(Resources.Load("UI/DinheiroInsuficiente")) as GameObject;
		aviso.name = "DinheiroInsuficiente";
		aviso.transform.parent = GameObject.Find("PromptBox").transform;
		aviso.transform.localPosition = new Vector3(0, 0 ,0);
		aviso.transform.localScale = new Vector3(1,1,1);
		
		iTween.ScaleFrom(aviso,iTween.Hash("scale",new Vector3 (0f,0f,0f),"time",0.5f,"easetype","easeOutBack"));
		
	}
	
}

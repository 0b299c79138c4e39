/*
 * On click, removes the banner ad and replaces the equipped guitar's miniature with a
 * CustomRevengeXPF model placed under Guitarra. The new model spins with giraGuitarraLoading in
 * place of giraGuitarras. It then opens a PromptPadrao prompt under Camera holding the
 * TentativaEspecial content.
 */
using UnityEngine;

public class abreTentativaEspecial : MonoBehaviour {
	
	GameObject guitarra;
	
	void OnClick () {
		
		Heyzap.HZBannerAd.Destroy();
	
		Destroy(GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt ("guitarraEmUso"))+"Miniatura"));
		guitarra = (GameObject) Instantiate(Resources.Load("Guitarras/CustomRevengeXPF"));
		guitarra.name = "CustomRevengeXPF";
			
		guitarra.transform.parent = GameObject.Find ("Guitarra").transform;
		guitarra.transform.localPosition = new Vector3 (-80f,-80f,-140f);
		guitarra.transform.localScale = new Vector3 (5300f,5300f,5300f);
		guitarra.transform.eulerAngles = new Vector3 (-15f,120f,-60f);
			
		guitarra.layer = LayerMask.NameToLayer("NGUI");
		guitarra.GetComponent<giraGuitarras>().enabled = false;
		guitarra.AddComponent("giraGuitarraLoading");
			
		foreach (Transform t in guitarra.transform){
			t.gameObject.layer = LayerMask.NameToLayer("NGUI");
		}
			
		AbrePrompt();
	}
	
	void AbrePrompt(){
		
		// Any existing prompt is destroyed immediately, so the name lookups below find only the
		// new one.
		if (GameObject.Find ("PromptPadrao")) {
			DestroyImmediate(GameObject.Find ("PromptPadrao"));
		}
		
				GameObject promptPadrao = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
		promptPadrao.name = "PromptPadrao";
		promptPadrao.transform.parent = GameObject.Find("Camera").transform;
		promptPadrao.transform.localPosition = new Vector3(0, 0 ,-338);
		promptPadrao.transform.localScale = new Vector3(1,1,1);
		
		carregaPrompt();
		
		// PromptBox is set to zero scale, then pops up to full size over half a second.
		GameObject.Find ("PromptBox").transform.localScale = new Vector3 (0,0,0);
		iTween.ScaleTo(GameObject.Find ("PromptBox"),iTween.Hash("scale",new Vector3 (1f,1f,1f),"time",0.5f,"easetype","easeOutBack"));
		
	}
		
	void carregaPrompt(){
		GameObject prefab = Resources.Load("UI/TentativaEspecial") as GameObject;
		GameObject filho = Instantiate (prefab) as GameObject;
		filho.transform.parent = GameObject.Find ("PromptBox").transform;
		filho.name = "TentativaEspecial";
		filho.transform.localPosition = new Vector3 (0, 0, 0);
		filho.transform.localScale = new Vector3 (1f, 1f, 1f);
	}
}

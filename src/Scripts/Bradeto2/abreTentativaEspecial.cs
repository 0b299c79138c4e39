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
		
		if (GameObject.Find ("PromptPadrao")) {
			DestroyImmediate(GameObject.Find ("PromptPadrao"));
		}
		
		GameObject telaAmpli;
		telaAmpli = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
		telaAmpli.name = "PromptPadrao";
		telaAmpli.transform.parent = GameObject.Find("Camera").transform;
		telaAmpli.transform.localPosition = new Vector3(0, 0 ,-338);
		telaAmpli.transform.localScale = new Vector3(1,1,1);
		
		carregaPrompt();
		
		GameObject.Find ("PromptBox").transform.localScale = new Vector3 (0,0,0);
		iTween.ScaleTo(GameObject.Find ("PromptBox"),iTween.Hash("scale",new Vector3 (1f,1f,1f),"time",0.5f,"easetype","easeOutBack"));
		
	}
		
	void carregaPrompt(){
		GameObject prefabRamp = Resources.Load("UI/TentativaEspecial") as GameObject;
		GameObject Lista1 = Instantiate (prefabRamp) as GameObject;
		Lista1.transform.parent = GameObject.Find ("PromptBox").transform;
		Lista1.name = "TentativaEspecial";
		Lista1.transform.localPosition = new Vector3 (0, 0, 0);
		Lista1.transform.localScale = new Vector3 (1f, 1f, 1f);
	}
}

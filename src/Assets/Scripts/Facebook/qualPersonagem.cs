using UnityEngine;

// Tela EscolhePersonagem: fica na "Camera" (AbrePrompt) e em cada botão de personagem,
// que tem o nome do personagem (AMY, AXL, AVRIL, DAVE, IAN, JAPA, LENNY, KURT, MICK)
public class qualPersonagem : MonoBehaviour {

	void OnClick(){
		
		// The button's own GameObject name is saved as the chosen character, so each button must
		// be named exactly as the character id.
		PlayerPrefs.SetString("personagemJogador", this.name);
		
		CarregaFase();
	}
	
	void CarregaFase(){
		
		Resources.UnloadUnusedAssets ();
		System.GC.Collect();
		
		if(PlayerPrefs.GetInt("tutorial") == 0){
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "GuitarUnity";
		}else{
				GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "TelaPrincipal";
		}
		GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
	}
	
	// prompt de usar a foto do facebook (chamado pelo conectadoFacebook)
	public void AbrePrompt(){
		
		if(GameObject.Find("PromptPadrao")){
			// DestroyImmediate rather than Destroy, so the Find on "PromptBox" below reaches the
			// new prompt's box and not the old one, which Destroy would keep until the end of the
			// frame.
			DestroyImmediate(GameObject.Find("PromptPadrao"));
		}
		GameObject promptPadrao = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
		promptPadrao.name = "PromptPadrao";
		promptPadrao.transform.parent = GameObject.Find("Camera").transform;
		promptPadrao.transform.localPosition = new Vector3(0,0,-300);
		// Assigning transform.parent keeps the world scale, so the local scale is set again after
		// reparenting.
		promptPadrao.transform.localScale = new Vector3(1,1,1);
		
		GameObject usarFotoFace = Instantiate(Resources.Load("UI/UsarFotoFace")) as GameObject;
		usarFotoFace.transform.parent = GameObject.Find("PromptBox").transform;
		usarFotoFace.name = "UsarFotoFace";
		usarFotoFace.transform.localPosition = new Vector3(0,0,0);
		usarFotoFace.transform.localScale = new Vector3(1,1,1);
		
		GameObject.Find("PromptBox").transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(1,1,1), "time", 0.5f, "easetype", "easeOutBack"));
	}
}

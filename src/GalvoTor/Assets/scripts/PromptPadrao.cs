using UnityEngine;

public class PromptPadrao : MonoBehaviour {

	public string qualPrompt;
	public string nomeProduto;
	public string tipoProduto;
	public string tempoProduto;
	
	public void OnClick () {
		
		if(GameObject.Find("LabelInput")){
		}else{
			
			if(GameObject.Find("PromptPadrao")){
				DestroyImmediate(GameObject.Find("PromptPadrao"));	
			}
			
			GameObject closedPopup = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
			
			closedPopup.name = "PromptPadrao";
		
			closedPopup.transform.parent = GameObject.Find("Camera").transform; // significa que it's like in the inspector here for the parent GameObject
		
			closedPopup.transform.localPosition = new Vector3(0,0,-300); // absolutely no science, just use trial and error to make sure it's positioned right for your parent GameObject and camera
	        closedPopup.transform.localScale = new Vector3(1,1,1);
			
			carregaPrompt();
			
			// Para animação grow efeito pulo de caixa ------------------------------------------------------
			
			GameObject.Find ("PromptBox").transform.localScale = new Vector3 (0, 0, 0);
			iTween.ScaleTo (GameObject.Find("PromptBox"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.5, "easetype", "easeOutBack"));
		}
	}
	
	void carregaPrompt(){
		GameObject filho = Resources.Load("UI/" + qualPrompt) as GameObject;
		GameObject filho2 = Instantiate(filho) as GameObject;
        filho2.transform.parent = GameObject.Find("PromptBox").transform;
        filho2.name = filho.name;
        filho2.transform.localPosition = new Vector3(0, 0, 0);
        filho2.transform.localScale = new Vector3(1, 1, 1);
		
		if(nomeProduto != null && nomeProduto != string.Empty){
			
			filho2.GetComponent<promptAcelera>().nome = nomeProduto;				
			filho2.GetComponent<promptAcelera>().tempo = tempoProduto;						
			filho2.GetComponent<promptAcelera>().tipo = tipoProduto;			
				
		}
	}
}

using UnityEngine;

/// <summary>
/// Opens one shared prompt under the camera and fills its PromptBox with the prefab named by
/// qualPrompt.
/// </summary>
public class PromptPadrao : MonoBehaviour {

	public string qualPrompt;
	public string nomeProduto;
	public string tipoProduto;
	public string tempoProduto;
	
	public void OnClick () {
		
		// No prompt opens while an object named LabelInput exists.
		if(!GameObject.Find("LabelInput")){
			
			// Destroy is deferred to the end of the frame, so DestroyImmediate is used to keep the
			// Find calls below from returning the old prompt.
			if(GameObject.Find("PromptPadrao")){
				DestroyImmediate(GameObject.Find("PromptPadrao"));	
			}
			
			GameObject promptPadrao = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
			
			promptPadrao.name = "PromptPadrao";
		
			promptPadrao.transform.parent = GameObject.Find("Camera").transform; // significa que it's like in the inspector here for the parent GameObject
		
			promptPadrao.transform.localPosition = new Vector3(0,0,-300); // absolutely no science, just use trial and error to make sure it's positioned right for your parent GameObject and camera
	        promptPadrao.transform.localScale = new Vector3(1,1,1);
			
			// The content is parented before PromptBox is scaled to zero, so it grows together
			// with the box.
			carregaPrompt();
			
			// Para animação grow efeito pulo de caixa ------------------------------------------------------
			
			GameObject.Find ("PromptBox").transform.localScale = new Vector3 (0, 0, 0);
			iTween.ScaleTo (GameObject.Find("PromptBox"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.5, "easetype", "easeOutBack"));
		}
	}
	
	void carregaPrompt(){
		GameObject prefab = Resources.Load("UI/" + qualPrompt) as GameObject;
		GameObject filho = Instantiate(prefab) as GameObject;
        filho.transform.parent = GameObject.Find("PromptBox").transform;
        filho.name = prefab.name;
        filho.transform.localPosition = new Vector3(0, 0, 0);
        filho.transform.localScale = new Vector3(1, 1, 1);
		
		// The product fields are copied only when nomeProduto is non-empty, and the prefab must
		// then carry promptAcelera.
		if(nomeProduto != null && nomeProduto != string.Empty){
			
			filho.GetComponent<promptAcelera>().nome = nomeProduto;				
			filho.GetComponent<promptAcelera>().tempo = tempoProduto;						
			filho.GetComponent<promptAcelera>().tipo = tipoProduto;			
				
		}
	}
}

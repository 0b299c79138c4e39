/*
 * Opens the standard purchase prompt on click. It picks the content prefab from the open shop,
 * instantiates UI/PromptPadrao under Camera, puts the content into PromptBox and scales the box
 * in.
 */
using UnityEngine;

public class promptProdutos : MonoBehaviour {

	public carregaUpgrades objeto;
	public string qualPrompt;

	public void OnClick () {


		
		objeto = GameObject.Find("Main Camera").GetComponent<carregaUpgrades>();

		// Every shop except Adesivos uses the CompraProduto content.
		if(objeto.lojaAtual!="Adesivos"){
			qualPrompt = "CompraProduto";
		}
		else{
			qualPrompt = "CompraAdesivo";
		}



		GameObject promptPadrao = (GameObject)Instantiate(Resources.Load("UI/PromptPadrao"));
		promptPadrao.name = "PromptPadrao";
		promptPadrao.transform.parent = GameObject.Find("Camera").transform;
		promptPadrao.transform.localPosition = new Vector3(0,0,-300);
		promptPadrao.transform.localScale = new Vector3(1,1,1);
		// Runs after qualPrompt is set and the standard prompt exists, because it loads UI/ +
		// qualPrompt and finds PromptBox by name.
		carregaPrompt();


		// Starts at scale zero so the 0.5 s easeOutBack tween grows it in.
		GameObject.Find("PromptBox").transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(1,1,1), "time",0.5f,"easetype","easeOutBack" ));
		


		
	}
	void carregaPrompt(){
		

		GameObject prefab = (GameObject)Resources.Load("UI/"+qualPrompt);
		GameObject filho = (GameObject)Instantiate(prefab);
		
		filho.transform.parent = GameObject.Find("PromptBox").transform;
		filho.name = prefab.name;
		filho.transform.localPosition = new Vector3(0,0,0);
		filho.transform.localScale = new Vector3(1,1,1);
		
	}
}

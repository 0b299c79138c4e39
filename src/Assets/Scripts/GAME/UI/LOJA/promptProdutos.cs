using UnityEngine;

public class promptProdutos : MonoBehaviour {

	public carregaUpgrades objeto;
	public string qualPrompt;

	public void OnClick () {


		
		objeto = GameObject.Find("Main Camera").GetComponent<carregaUpgrades>();

		if(objeto.lojaAtual!="Adesivos"){
			qualPrompt = "CompraProduto";
		}
		else{
			qualPrompt = "CompraAdesivo";
		}



		GameObject obj = (GameObject)Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
		obj.name = "PromptPadrao";
		obj.transform.parent = GameObject.Find("Camera").transform;
		obj.transform.localPosition = new Vector3(0,0,-300);
		obj.transform.localScale = new Vector3(1,1,1);
		carregaPrompt();


		GameObject.Find("PromptBox").transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(1,1,1), "time",0.5f,"easetype","easeOutBack" ));
		


		
	}
	void carregaPrompt(){
		

		GameObject qualPromptLoad = (GameObject)Resources.Load("UI/"+qualPrompt) as GameObject;
		GameObject obj = (GameObject)Instantiate(qualPromptLoad) as GameObject;
		
		obj.transform.parent = GameObject.Find("PromptBox").transform;
		obj.name = qualPromptLoad.name;
		obj.transform.localPosition = new Vector3(0,0,0);
		obj.transform.localScale = new Vector3(1,1,1);
		
	}
}

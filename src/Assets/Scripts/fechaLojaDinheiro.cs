/*
 * Closes the cash-shop prompt, first tearing down an open "DinheiroInsuficiente" prompt when one
 * is found, then unloads unused assets. On wake-up and again on start it collapses the purchase
 * overlay and indicator to near-zero scale, so they are hidden when the shop appears.
 */
using UnityEngine;

public class fechaLojaDinheiro : MonoBehaviour {

	public void OnClick()
	{
		if(GameObject.Find("DinheiroInsuficiente") != null)
		{
			DestroyImmediate(GameObject.Find("PromptPadrao"));
			DestroyImmediate(GameObject.Find("PromptBox"));
			DestroyImmediate(GameObject.Find("DinheiroInsuficiente"));
		}
		
		DestroyImmediate(GameObject.Find("PromptCash"));
		Resources.UnloadUnusedAssets();
	}
	
	void Awake()
	{
		GameObject.Find("Trava").transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		GameObject.Find("Disco").transform.localScale = new Vector3(0.001f,0.001f,0.001f);
	}

	void Start()
	{
		GameObject.Find("Trava").transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		GameObject.Find("Disco").transform.localScale = new Vector3(0.001f,0.001f,0.001f);
	}
}

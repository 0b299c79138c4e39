/*
 * Closes the purchase confirmation. The box shrinks away over half a second, then the whole
 * standard prompt is destroyed and unused assets are unloaded.
 */
using UnityEngine;

public class fechaBannerCompra : MonoBehaviour {

	void OnClick()
	{	
		iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", "easeInBack","oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
	}
	
	void FechaPrompt()
	{
		DestroyImmediate(GameObject.Find("PromptPadrao"));
		Resources.UnloadUnusedAssets();
	}
}

/*
 * Closes the free-stars prompt by destroying it and unloading assets that are no longer used.
 */
using UnityEngine;

public class fechaFreeStars : MonoBehaviour {
	
	public void OnClick()
	{
		DestroyImmediate(GameObject.Find("PromptFree"));
		Resources.UnloadUnusedAssets();
	}
}

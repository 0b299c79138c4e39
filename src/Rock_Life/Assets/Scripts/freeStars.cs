/*
 * Opens the free-stars prompt, growing it from near-zero to full size over one second. The
 * button's collider stays off until the tween finishes and VoltaCollider turns it back on, so
 * clicks during the tween spawn no extra prompts.
 */
using UnityEngine;

public class freeStars : MonoBehaviour {

	void OnClick()
	{
		collider.enabled = false;
		
		GameObject myPrefabInstance = Instantiate(Resources.Load("UI/PromptFree")) as GameObject;
		myPrefabInstance.name = "PromptFree";
		myPrefabInstance.transform.parent = GameObject.Find("Camera").transform;
		myPrefabInstance.transform.localPosition = new Vector3(0,0,0);
		myPrefabInstance.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		
		iTween.ScaleTo(myPrefabInstance, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 1, "oncomplete", "VoltaCollider", "oncompletetarget", gameObject));
	}
	
	void VoltaCollider()
	{
		collider.enabled = true;
	}
}

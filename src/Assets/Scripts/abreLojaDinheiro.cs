/*
 * Opens or dismisses prompts depending on which button holds this script. The object named "Yes"
 * spawns the cash-shop prompt under the camera and grows it in. Any other name shrinks the current
 * prompt box and then removes the standard prompt.
 */
using UnityEngine;
using Prime31;

public class abreLojaDinheiro : MonoBehaviour {
	
	public void OnClick()
	{
		if(name == "Yes")
		{
			// The collider stays off so this button cannot spawn a second cash-shop prompt.
			collider.enabled = false;
			
			GameObject myPrefabInstance = Instantiate(Resources.Load("UI/PromptCash")) as GameObject;
			myPrefabInstance.name = "PromptCash";
			myPrefabInstance.transform.parent = GameObject.Find("Camera").transform;
			myPrefabInstance.transform.localPosition = new Vector3(0,0,0);
			myPrefabInstance.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
			
			iTween.ScaleTo(myPrefabInstance, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 1));
		    

		}
		
		else
		{
			// "oncompletetarget" sends the completion call to this object, because FechaPrompt is
			// defined here and not on the shrinking box.
			iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", "easeInBack","oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
		}
	}
	
	void FechaPrompt()
	{
		DestroyImmediate(GameObject.Find("PromptPadrao"));
	}
}

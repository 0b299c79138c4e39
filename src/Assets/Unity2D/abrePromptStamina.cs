/*
 * On click, loads the stamina prompt from resources and puts it under the Camera at the origin,
 * then grows it from 0.001 to full size over one second.
 */
using UnityEngine;

public class abrePromptStamina : MonoBehaviour
{

		void Start ()
		{
				
		}

		void OnClick ()
		{
				// The collider stays off during the tween so clicks are ignored, and iTween calls
				// VoltaCollider on this object when the tween ends.
				collider.enabled = false;
				GameObject promptStamina = Instantiate (Resources.Load ("UI/PromptStamina")) as GameObject;
				promptStamina.name = "PromptStamina";
				promptStamina.transform.parent = GameObject.Find ("Camera").transform;
				promptStamina.transform.localPosition = new Vector3 (0, 0, 0);
				promptStamina.transform.localScale = new Vector3 (.001f, .001f, .001f);
				iTween.ScaleTo (promptStamina, iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 1, "oncomplete", "VoltaCollider", "oncompletetarget", gameObject));
		}

		void VoltaCollider ()
		{
				collider.enabled = true;
		}
}

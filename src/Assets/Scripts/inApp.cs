/*
 * Opens the cash prompt when its object is clicked. It removes any store suggestion first and sets
 * the "loja" flag.
 */
using UnityEngine;


public class inApp : MonoBehaviour 
{
	private void OnClick()
	{
		if(GameObject.Find("SugestaoLoja"))
		{
			Destroy(GameObject.Find("SugestaoLoja"));
			GameObject.Find("SetaInapp").GetComponent<UISprite>().enabled = false;
			
			GameObject.Find("Inapp").transform.localPosition = new Vector3(250f,-53f,-1f);
		}
	
		// The collider stays off until the scale tween calls VoltaCollider, which blocks a second
		// prompt during the animation.
		collider.enabled = false;
		
		GameObject inapp = Instantiate(Resources.Load("UI/PromptCash")) as GameObject;
		inapp.name = "PromptCash";
		
		inapp.transform.parent = GameObject.Find("Camera").transform;
		inapp.transform.localPosition = new Vector3(0f,0f,0f);
		inapp.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		iTween.ScaleTo(inapp,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",1,"oncomplete","VoltaCollider","oncompletetarget",gameObject));
		
		PlayerPrefs.SetInt("loja",1);
		if(PlayerPrefs.GetInt("compra") == 1)
		{
			// Hides the ads notice when "compra" is 1.
			GameObject.Find("AvisoAds").transform.localScale = new Vector3(0f,0f,0f);
		}
	}
	
	private void VoltaCollider()
	{
		collider.enabled = true;
	}
}

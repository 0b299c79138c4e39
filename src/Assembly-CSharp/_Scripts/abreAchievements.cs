/*
 * Opens or closes the achievements prompt on click: the object named VoltaAchivements destroys it,
 * and any other object opens one, each path toggling the PlanoControle collider.
 */
using UnityEngine;
using System.Xml.Serialization;


public class abreAchievements : MonoBehaviour {
	
	void OnClick () {
	 if(this.name == "VoltaAchivements")
	 {
	 	if(GameObject.Find("PromptAchievements"))
		{
			GameObject.Find("PlanoControle").collider.enabled = false;
			Destroy(GameObject.Find("PromptAchievements"));
		}
		// A count of 0, which also covers a missing key, clears the total label and hides the
		// notification sprite.
		if(PlayerPrefs.GetInt("contagemAchievs") == 0)
		{
			GameObject.Find("TotalAchievs").GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("Notificacao").GetComponent<UISprite>().enabled = false;
		}
		else
		GameObject.Find("TotalAchievs").GetComponent<UILabel>().text = ""+PlayerPrefs.GetInt("contagemAchievs");
		
	 }
	 else
	 {
		if(!GameObject.Find("PromptAchievements"))
		{
			GameObject.Find("PlanoControle").collider.enabled = true;	
			
			GameObject go = Instantiate(Resources.Load("UI/PromptAchievements")) as GameObject;
			
			go.name = "PromptAchievements";
			go.transform.parent = GameObject.Find("Camera").transform;
			go.transform.localPosition = new Vector3(0,0,0);
			// Starts nearly invisible so the iTween call grows it to full size over one second.
			go.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
			
			iTween.ScaleTo(go,iTween.Hash("scale",new Vector3(1,1,1),"time",1));
		}
	 }
	}
	
}

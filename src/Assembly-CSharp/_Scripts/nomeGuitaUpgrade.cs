/*
 * While controle equals 1, sets this label each frame to UPGRADE plus the upper-cased nomeJogo of
 * miniaturaMedia.guita.
 */
using UnityEngine;
using System.Xml.Serialization;

public class nomeGuitaUpgrade : MonoBehaviour {
	
	public int controle = 0;

	void Update () {
	
		if(controle == 1)
		{
			this.GetComponent<UILabel>().text = "UPGRADE " + GameObject.Find("Main Camera").GetComponent<miniaturaMedia>().guita.nomeJogo.ToUpper();
		}
	
	}
}

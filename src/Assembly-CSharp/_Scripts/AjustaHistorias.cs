/*
 * On start, when screen height is exactly 1024 or 2048, moves ImagemHistoria and ImagemHistoria2
 * to fixed local positions.
 */
using UnityEngine;
using System.Xml.Serialization;

public class AjustaHistorias : MonoBehaviour {

	void Start () {
	if(Screen.height == 2048 || Screen.height == 1024)
	{
	 GameObject.Find("ImagemHistoria").transform.localPosition = new Vector3(0,90,32.9f);
	 GameObject.Find("ImagemHistoria2").transform.localPosition = new Vector3(0,90,33f);
	}	
	}

 
}

/*
 * While a network is reachable at start, downloads the 200 by 200 Graph API picture for the stored
 * IdFace and shows it on Foto.
 */
using UnityEngine;
using System.Xml.Serialization;
using Prime31;

public class minhaFotoFacebook : MonoBehaviour {
	
	void Start(){
		
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			 StartCoroutine( Facebook.instance.fetchImageAtUrl( "https://graph.facebook.com/v2.0/" + PlayerPrefs.GetString("IdFace") +
						"/picture?width=200&height=200", ( tex ) =>
						{
							GameObject.Find("Foto").GetComponent<UITexture>().mainTexture = tex;
						} ) );
		}
				
	}

	void OnClick(){
		
		
		
	}
}

/*
 * Pulses a UITexture's colour between its starting colour and Color without end, using an iTween
 * value tween that passes each step to updateSpriteColor. With Duration 2, each direction takes 2
 * seconds and a full round trip takes 4.
 */
using UnityEngine;
using System.Collections;

public class tintLoop : MonoBehaviour {
	
	public Color Color;
	public float Duration;
	
	// Use this for initialization
	void Start () {
		UITexture textura =  GetComponent<UITexture>();
		
		Hashtable table = new Hashtable();
		table.Add("from", textura.color);
		table.Add("to", Color);
		table.Add("time", Duration);
		table.Add("OnUpdate", "updateSpriteColor");
		table.Add("looptype", iTween.LoopType.pingPong);
		table.Add("easetype", iTween.EaseType.linear);

		
		iTween.ValueTo(gameObject, table);
	}
	
	
	void updateSpriteColor(Color color){
		UITexture textura =  GetComponent<UITexture>();
		textura.color = color;
	}
}

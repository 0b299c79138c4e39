using UnityEngine;

public class giraDiscoLoading : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Keeps this object across scene loads. Each frame it spins whichever discs exist in the
		// current scene.
		DontDestroyOnLoad (this);
	}
	
	// Update is called once per frame
	void Update ()
	{ 
		if (GameObject.Find ("Disco")) {
			GameObject.Find ("Disco").transform.Rotate (Vector3.forward * Time.deltaTime * 35);
		}
		if (GameObject.Find ("DiscoTrava")) {
			GameObject.Find ("DiscoTrava").transform.Rotate (Vector3.forward * Time.deltaTime * 35);
		}
	}
}

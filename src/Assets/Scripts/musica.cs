/*
 * Keeps one music object alive across scene loads and sets its volume from the saved setting.
 */
using UnityEngine;

public class musica : MonoBehaviour
{
	
	void Awake ()
	{
		DontDestroyOnLoad (this);
		Application.runInBackground = false;
		// The count includes this object, so a newly loaded duplicate destroys itself.
		if (GameObject.FindGameObjectsWithTag ("Musica").Length > 1) {
			Destroy (gameObject);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		// A missing or nonzero volume key plays at half volume; 0 mutes all audio.
		if (PlayerPrefs.HasKey ("volume") == false || PlayerPrefs.GetInt ("volume") != 0) {
			GetComponent<AudioSource> ().audio.volume = 0.5f;
		} else {
			AudioListener.volume = 0;
		} 
	}
	
}

/*
 * Resumes play: shrinks PlayPause to zero scale, then starts the SongPlayer on Guitar.
 */
using UnityEngine;

public class Despausa : MonoBehaviour {
	void OnClick(){
		GameObject.Find("PlayPause").transform.localScale = Vector3.zero;
		GameObject.Find("Guitar").GetComponent<SongPlayer>().Play();
	}
}

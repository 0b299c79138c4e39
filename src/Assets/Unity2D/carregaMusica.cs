using UnityEngine;

public class carregaMusica :  MonoBehaviour
{
		public carregaMusica() {}
		private void Awake ()
		{
				if (!GameObject.Find ("ObjMusica")) {
						GameObject obj = Instantiate (Resources.Load ("Musicas/ObjMusica")) as GameObject;
						obj.name = "ObjMusica";
						obj.GetComponent<AudioSource> ().volume = 0;
				}
		}
}

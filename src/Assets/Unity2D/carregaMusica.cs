/*
 * Creates a single ObjMusica from resources, starting muted, unless one already exists.
 */
using UnityEngine;

public class carregaMusica :  MonoBehaviour
{
		private void Awake ()
		{
				if (!GameObject.Find ("ObjMusica")) {
						GameObject objMusica = Instantiate (Resources.Load ("Musicas/ObjMusica")) as GameObject;
						objMusica.name = "ObjMusica";
						objMusica.GetComponent<AudioSource> ().volume = 0;
				}
		}
}

/*
 * Builds a small preview of the guitar currently in use from saved PlayerPrefs data. Miniatura
 * instantiates the guitar prefab under GuitarraMiniatura at zero scale, puts it and its direct
 * children on the NGUI layer, and swaps its spin script. It then applies the saved color and
 * sticker. Carrega then waits half a second, may swap the body texture, grows the model and shows
 * its name. Both methods share guitarra, guita and corTemp, so Carrega depends on Miniatura having
 * set them.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class carregaMiniatura : MonoBehaviour
{
	private GameObject guitarra;
	private string qualAtual;
	private Color corTemp;
	private variaveisGuitarras guita;
	
	void Start ()
	{
		Miniatura ();
	}
	
	public void Miniatura ()
	{
		// Nothing is built when no guitar is owned or guitarraEmUso is 0, which is also what a
		// missing key returns.
		if (PlayerPrefs.GetInt ("quantidadeGuitarras") > 0 && PlayerPrefs.GetInt ("guitarraEmUso") != 0) {
			qualAtual = PlayerPrefs.GetString ("nomeGuitarra" + PlayerPrefs.GetInt ("guitarraEmUso"));

			guitarra = Instantiate (Resources.Load ("Guitarras/" + qualAtual + "PF")) as GameObject;
			guitarra.name = qualAtual + "Miniatura";
			guitarra.transform.parent = GameObject.Find ("GuitarraMiniatura").transform;
			guitarra.transform.localPosition = new Vector3 (0, -107, -20);
			// Starts at zero scale so that Carrega can tween it up to 972.
			guitarra.transform.localScale = new Vector3 (0, 0, 0);
			guitarra.transform.eulerAngles = new Vector3 (0, 180, 180);
			guita = guitarra.GetComponent<variaveisGuitarras> ();
			guitarra.layer = LayerMask.NameToLayer ("NGUI");
			guitarra.GetComponent<giraGuitarras> ().enabled = false;
			guitarra.AddComponent ("giraMiniatura");
			foreach (Transform child in guitarra.transform) {
				child.gameObject.layer = LayerMask.NameToLayer ("NGUI");
				if (child.name == "base") {
					child.name = "baseMiniatura";
					if (guita.custom == false) {
						// The first five characters are dropped and the rest is split on commas.
						// For example, "RGBA(0.5, 0.2, 0.1, 1.000)" gives four parts; only the
						// first three are parsed, with invariant culture, and alpha is forced to
						// 1.
						string[] cor = PlayerPrefs.GetString ("corGuitarra" + PlayerPrefs.GetInt ("guitarraEmUso")).Substring (5).Split (new char[] { ',' });
						child.renderer.material.color = new Color (float.Parse (cor [0], CultureInfo.InvariantCulture), float.Parse (cor [1], CultureInfo.InvariantCulture), float.Parse (cor [2], CultureInfo.InvariantCulture), 1);
				
						corTemp = child.renderer.material.color;
                                
                    }
				}
				if (child.name == "adesivo") {
					child.name = "adesivoMiniatura";
					if (PlayerPrefs.HasKey ("adesivoGuitarra" + PlayerPrefs.GetInt ("guitarraEmUso"))) {
						child.renderer.material.mainTexture = Resources.Load ("Adesivos/" + PlayerPrefs.GetString ("adesivoGuitarra" + PlayerPrefs.GetInt ("guitarraEmUso"))) as Texture;
					} else {
						// Without a saved sticker, the sticker is tinted fully transparent.
						child.renderer.material.SetColor ("_Color", new Color (0, 0, 0, 0));
					}
				}
			}
			
			StartCoroutine (Carrega ());

		}
	}
	
	IEnumerator Carrega ()
	{
		yield return new WaitForSeconds (0.5f);
		if (guita.custom == false) {
			// Matches on the color's text form, so it needs the exact three-decimal output of
			// Color.ToString. A color matching none of these keeps its plain tint.
			if (corTemp.ToString () == "RGBA(0.984, 0.545, 0.004, 1.000)" || corTemp.ToString () == "RGBA(0.914, 0.529, 0.180, 1.000)") {
				GameObject.Find ("baseMiniatura").renderer.material.mainTexture = Resources.Load ("Textures/EpiphoneGibsonBaseSun") as Texture;
			} else if (corTemp.ToString () == "RGBA(0.761, 0.561, 0.161, 1.000)" || corTemp.ToString () == "RGBA(0.761, 0.565, 0.173, 1.000)") {
				GameObject.Find ("baseMiniatura").renderer.material.mainTexture = Resources.Load ("Textures/FenderJaguarJazzmasterBaseSun") as Texture;
			} else if (corTemp.ToString () == "RGBA(0.965, 0.624, 0.110, 1.000)") {
				GameObject.Find ("baseMiniatura").renderer.material.mainTexture = Resources.Load ("Textures/LesPaulBaseSun") as Texture;
			} else if (corTemp.ToString () == "RGBA(0.063, 0.353, 0.647, 1.000)") {
				GameObject.Find ("baseMiniatura").renderer.material.mainTexture = Resources.Load ("Textures/LesPaulBaseSunAzul") as Texture;
			}
		}
		iTween.ScaleTo (guitarra, iTween.Hash ("scale", new Vector3 (972, 972, 972), "time", 1));
		GameObject.Find ("Guitarra").GetComponent<UILabel> ().text = guitarra.GetComponent<variaveisGuitarras> ().nomeJogo;
	}
}

/*
 * Builds the spinning miniature of the player's equipped guitar that is shown on screen. Start
 * finds the shared somaPontos on ObjPontos and calls MiniaturaGP, which acts only when at least
 * one guitar is owned and guitarraEmUso is nonzero. Normally it loads the prefab for the stored
 * guitar name and applies the saved body color, a matching texture for some colors, and the saved
 * sticker. When somaPontos.specialretry is 1 it destroys the current miniature and shows
 * CustomRevengeXPF instead. Either way the model starts at zero scale, and Carrega grows it after
 * half a second.
 */
using UnityEngine;
using System.Globalization;
using System.Collections;

public class MiniaturaGameplay : MonoBehaviour {
	
	private GameObject guitarra;
	public somaPontos objPontos;
	
	private string qualAtual;
	private Color corTemp;
	
	private variaveisGuitarras guita;
	
	
	void Start () {
		
		objPontos = GameObject.Find ("ObjPontos").GetComponent<somaPontos>();
		
		MiniaturaGP ();
		
	}
	
	public void MiniaturaGP(){
	
		if (PlayerPrefs.GetInt("quantidadeGuitarras") > 0 && PlayerPrefs.GetInt ("guitarraEmUso") != 0){
		
			if(objPontos.specialretry != 1){
			
			qualAtual = PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt ("guitarraEmUso"));
			// The prefab path is Guitarras/ plus the stored name plus PF. The instance is renamed
			// with a Miniatura suffix, which is the name the special-retry branch and
			// abreTentativaEspecial look up to destroy it.
			guitarra = (GameObject) Instantiate(Resources.Load("Guitarras/"+qualAtual+"PF"));
			guitarra.name = qualAtual+"Miniatura";
			
			guitarra.transform.parent = GameObject.Find ("GuitarraMiniatura").transform;
			guitarra.transform.localPosition = new Vector3 (0,-102,-20);
			// Zero scale keeps the model invisible until Carrega tweens it to 2900.
			guitarra.transform.localScale = new Vector3 (0f,0f,0f);
			guitarra.transform.eulerAngles = new Vector3 (0f,180f,180f);
			
			guita = guitarra.GetComponent<variaveisGuitarras>();
			
			guitarra.layer = LayerMask.NameToLayer("NGUI");
			guitarra.GetComponent<giraGuitarras>().enabled = false;
			guitarra.AddComponent("giraMiniatura");
			
			// Iterating a Transform visits only direct children, so only they move to the NGUI
			// layer and get renamed; deeper descendants keep their layer.
			foreach (Transform t in guitarra.transform){
				t.gameObject.layer = LayerMask.NameToLayer("NGUI");
				
				if (t.name == "base"){
					t.name = "baseMiniatura";
					// Custom guitars keep the prefab material. For the others the saved color
					// string loses its first five characters and is split on commas, so a string
					// like RGBA(0.5, 0.2, 0.1, 1.000) yields 0.5, 0.2 and 0.1, and alpha is forced
					// to 1.
					if(!guita.custom){
						string[] tempColor = PlayerPrefs.GetString("corGuitarra"+PlayerPrefs.GetInt ("guitarraEmUso")).Substring (5).Split(',');
						t.renderer.material.color = new Color(float.Parse(tempColor[0], CultureInfo.InvariantCulture),float.Parse(tempColor[1], CultureInfo.InvariantCulture),float.Parse(tempColor[2], CultureInfo.InvariantCulture),1);
						corTemp = t.renderer.material.color;
						
						// The comparison is on Color.ToString, which rounds to three decimals, so
						// a texture is chosen only when the color matches one of these strings at
						// that precision; any other color keeps the prefab texture.
						if (corTemp.ToString() == "RGBA(0.984, 0.545, 0.004, 1.000)" || corTemp.ToString() == "RGBA(0.914, 0.529, 0.180, 1.000)"){
							t.renderer.material.mainTexture = Resources.Load("Textures/EpiphoneGibsonBaseSun") as Texture;
						}else if (corTemp.ToString() == "RGBA(0.761, 0.561, 0.161, 1.000)" || corTemp.ToString() == "RGBA(0.761, 0.565, 0.173, 1.000)"){
							t.renderer.material.mainTexture = Resources.Load("Textures/FenderJaguarJazzmasterBaseSun") as Texture;
						}else if (corTemp.ToString() == "RGBA(0.965, 0.624, 0.110, 1.000)"){
							t.renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSun") as Texture;
						}else if (corTemp.ToString() == "RGBA(0.063, 0.353, 0.647, 1.000)"){
							t.renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSunAzul") as Texture;
						}
					}
				}
				
				if(t.name == "adesivo"){
					t.name = "adesivoMiniatura";
					if(PlayerPrefs.HasKey("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))){
						t.renderer.material.mainTexture = Resources.Load("Adesivos/"+PlayerPrefs.GetString("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))) as Texture;
					}else{
						// With no sticker saved, a fully transparent material color hides the
						// sticker mesh.
						t.renderer.material.SetColor("_Color",new Color(0,0,0,0));
					}
				}
			}
			}else{
			
			Destroy(GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt ("guitarraEmUso"))+"Miniatura"));
			guitarra = (GameObject) Instantiate(Resources.Load("Guitarras/CustomRevengeXPF"));
			guitarra.name = "CustomRevengeXPF";
			
			guitarra.transform.parent = GameObject.Find ("GuitarraMiniatura").transform;
			guitarra.transform.localPosition = new Vector3 (0,-102,-20);
			guitarra.transform.localScale = new Vector3 (0f,0f,0f);
			guitarra.transform.eulerAngles = new Vector3 (0f,180f,180f);
			
			guita = guitarra.GetComponent<variaveisGuitarras>();
			
			guitarra.layer = LayerMask.NameToLayer("NGUI");
			guitarra.GetComponent<giraGuitarras>().enabled = false;
			guitarra.AddComponent("giraMiniatura");
			
			foreach (Transform t in guitarra.transform){
				t.gameObject.layer = LayerMask.NameToLayer("NGUI");
				
				if (t.name == "base"){
					t.name = "baseMiniatura";
				}
			}
				
		}
		// Carrega is started only inside the outer check, so guitarra has been assigned whenever
		// it runs.
		StartCoroutine ("Carrega");
	
	}
	}
	
	IEnumerator Carrega(){
	
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(guitarra, iTween.Hash("scale",new Vector3 (2900f,2900f,2900f), "time",1));
	}
	
	
}

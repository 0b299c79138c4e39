/*
 * Paints the guitar's "base" object with this swatch's colour and stores that colour in
 * carregaGuitarra.corAtual on the Main Camera. A click first points the GridCores UICenterOnChild
 * at this swatch and recentres it, then paints; OnSlide only paints. Four colours, matched by
 * their text form, swap in a sunburst texture, and any other colour brings back the base texture
 * of the current guitar's prefab.
 */
using UnityEngine;

public class mudaCor : MonoBehaviour {

	public Color cor;

	void OnClick()
	{
		// clicado and objeto are set before Recenter so that the recentring that follows targets
		// this swatch.
		GameObject.Find("GridCores").GetComponent<UICenterOnChild>().clicado = 1;
		GameObject.Find("GridCores").GetComponent<UICenterOnChild>().objeto = gameObject.transform;
		GameObject.Find("GridCores").GetComponent<UICenterOnChild>().Recenter();
		
		Pinta();
	}

	public void OnSlide()
	{
		Pinta();
	}
	
	// Pinta a base da guitarra com a cor escolhida
	void Pinta()
	{
		carregaGuitarra objeto = GameObject.Find("Main Camera").GetComponent<carregaGuitarra>();
		// Alpha is forced to 1, so the stored colour is opaque whatever the swatch's alpha, and
		// every string compared below ends in 1.000.
		objeto.corAtual = new Color(cor.r, cor.g, cor.b, 1f);
		
		GameObject.Find("base").renderer.material.color = objeto.corAtual;
		
		// Color.ToString rounds each channel to three decimals, so a swatch matches only when its
		// channels round to exactly these figures.
		if(objeto.corAtual.ToString() == "RGBA(0.984, 0.545, 0.004, 1.000)" || objeto.corAtual.ToString() == "RGBA(0.914, 0.529, 0.180, 1.000)")
		{
			GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/EpiphoneGibsonBaseSun") as Texture;
		}
		else if(objeto.corAtual.ToString() == "RGBA(0.761, 0.561, 0.161, 1.000)" || objeto.corAtual.ToString() == "RGBA(0.761, 0.565, 0.173, 1.000)")
		{
			GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/FenderJaguarJazzmasterBaseSun") as Texture;
		}
		else if(objeto.corAtual.ToString() == "RGBA(0.965, 0.624, 0.110, 1.000)")
		{
			GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSun") as Texture;
		}
		else if(objeto.corAtual.ToString() == "RGBA(0.063, 0.353, 0.647, 1.000)")
		{
			GameObject.Find("base").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSunAzul") as Texture;
		}
		else
		{
			// cor lisa: volta a textura original da base
			GameObject prefab = Resources.Load("Guitarras/" + objeto.guitarraAtual + "PF") as GameObject;
			// The prefab path is "Guitarras/" plus guitarraAtual plus "PF"; if Resources.Load
			// finds nothing, prefab is null and this line throws. sharedMaterial reads the prefab
			// asset's material without making a copy of it.
			GameObject.Find("base").renderer.material.mainTexture = prefab.transform.FindChild("base").renderer.sharedMaterial.mainTexture;
		}
	}
}

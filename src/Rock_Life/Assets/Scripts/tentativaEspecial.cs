/*
 * Offers a paid special retry. The "Yes" button shows the "TravaPerdeu" overlay and buys the fixed
 * product "spr001"; on success it records the purchase, saves and starts the retry through Jogar.
 * Any other button shrinks the prompt away, and FechaPrompt then rebuilds the preview of the
 * guitar in use. The preview gets its saved colour and sticker and, for certain colours, a
 * matching base texture.
 */
using UnityEngine;
using System.Globalization;
using System;
using Prime31;

public class tentativaEspecial : MonoBehaviour
{
	public string idProduto;
	public int dinheiro;
	public string nome;
	public string preco;

	private GameObject guitarra;
	private string qualAtual;
	/// <summary>
	/// Holds the base colour set in FechaPrompt. For a custom guitar it is not assigned there and
	/// keeps its earlier value.
	/// </summary>
	Color corTemp;
	variaveisGuitarras guita;

    private void OnClick()
	{
		if(name == "Yes")
		{
			GameObject.Find("TravaPerdeu").transform.localScale = new Vector3(770f,1638f,1f);
			GameObject.Find("Disco").transform.localScale = new Vector3(94f,94f,1f);
			
			IAP.purchaseConsumableProduct("spr001", (didSucceed,error) =>
                                                {
					if(!didSucceed)
					{
						GameObject.Find("TravaPerdeu").transform.localScale = new Vector3(0.001f,0.001f,0.001f);
						GameObject.Find("Disco").transform.localScale = new Vector3(0.001f,0.001f,0.001f);
					}
					
					else
					{
						PlayerPrefs.SetInt("compra",1);
						
						PlayerPrefs.Save();

						Jogar();
					}
					
				});	
		}
		
		else
		{
			iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", "easeInBack","oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
		}
	}
	
	void FechaPrompt()
	{
		DestroyImmediate(GameObject.Find("PromptPadrao"));

		// Destroy takes effect at the end of the frame, unlike the DestroyImmediate above.
		Destroy(GameObject.Find("CustomRevengeXPF"));
		// The guitar in use is found by index. With "guitarraEmUso" 2 and "nomeGuitarra2" holding
		// "Abc", the prefab "Guitarras/AbcPF" is loaded and the instance is named "AbcMiniatura".
		qualAtual = PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"));
		guitarra = (GameObject)Instantiate(Resources.Load("Guitarras/" + qualAtual + "PF"));
		guitarra.name = qualAtual + "Miniatura";
		guitarra.transform.parent = GameObject.Find("Guitarra").transform;
		guitarra.transform.localPosition = new Vector3(-80f,-80f,-140f);
		guitarra.transform.localScale = new Vector3(5300f,5300f,5300f);
		guitarra.transform.eulerAngles = new Vector3(-15f,120f,-60f);
		guita = guitarra.GetComponent<variaveisGuitarras>();
		
		guitarra.layer = LayerMask.NameToLayer("NGUI");
		// The spinning script is turned off and giraGuitarraLoading is added by name in its place.
		guitarra.GetComponent<giraGuitarras>().enabled = false;
		guitarra.AddComponent("giraGuitarraLoading");
		
		// Iterating a Transform visits only direct children, so deeper descendants keep their own
		// layer.
		foreach (Transform child in guitarra.transform)
		{
			child.gameObject.layer = LayerMask.NameToLayer("NGUI");
			
			if(child.name == "base")
			{
				child.name = "baseMiniatura";
				
				if(guita.custom == false)
				{
					// The first five characters of the saved colour string are dropped and the
					// rest is split on commas. "RGBA(0.5, 0.2, 0.1, 1.000)" leaves "0.5", " 0.2",
					// " 0.1" and " 1.000)". The first three parse with invariant culture as red,
					// green and blue, and alpha is fixed at 1.
					string[] split = PlayerPrefs.GetString("corGuitarra"+PlayerPrefs.GetInt("guitarraEmUso")).Substring(5).Split(new Char [] {','});
					child.renderer.material.color = new Color(float.Parse(split[0], CultureInfo.InvariantCulture), float.Parse(split[1], CultureInfo.InvariantCulture), float.Parse(split[2], CultureInfo.InvariantCulture), 1f);
					corTemp = child.renderer.material.color;
				}
			}
			
			if(child.name == "adesivo")
			{
				child.name = "adesivoMiniatura";
				
				if(PlayerPrefs.HasKey("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso")))
				{
					child.renderer.material.mainTexture = Resources.Load("Adesivos/" + PlayerPrefs.GetString("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))) as Texture;
				}
				
				else
				{
					// Without a saved sticker, the sticker material's colour is set fully
					// transparent.
					child.renderer.material.SetColor("_Color", new Color(0,0,0,0));
				}
			}
		}
		
		// Colours are matched by their three-decimal text form. A base colour gets one of these
		// textures only if it equals a listed value to that precision; any other colour keeps the
		// plain tint.
		if(corTemp.ToString() == "RGBA(0.984, 0.545, 0.004, 1.000)" || corTemp.ToString() == "RGBA(0.914, 0.529, 0.180, 1.000)")
		{
			GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/EpiphoneGibsonBaseSun") as Texture;
		}
		
		else if(corTemp.ToString() == "RGBA(0.761, 0.561, 0.161, 1.000)" || corTemp.ToString() == "RGBA(0.761, 0.565, 0.173, 1.000)")
		{
			GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/FenderJaguarJazzmasterBaseSun") as Texture;
		}
		
		else if(corTemp.ToString() == "RGBA(0.965, 0.624, 0.110, 1.000)")
		{
			GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSun") as Texture;
		}
		
		else if(corTemp.ToString() == "RGBA(0.063, 0.353, 0.647, 1.000)")
		{
			GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSunAzul") as Texture;
		}
	}

	/// <summary>
	/// Sets specialretry to 1 on both the score object and the retry button before calling the
	/// button's click, so both already see the flag when the retry starts.
	/// </summary>
	void Jogar()
	{
		GameObject.Find("ObjPontos").GetComponent<somaPontos>().specialretry = 1;
		GameObject.Find("Retry").GetComponent<jogarGP>().specialretry = 1;
		GameObject.Find("Retry").GetComponent<jogarGP>().OnClick();
	}
}

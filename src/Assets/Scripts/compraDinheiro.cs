/*
 * Sells a consumable in-app product that adds in-game money. A click shows the blocking "Trava"
 * overlay and the "Disco" indicator, then asks the IAP plugin to buy idProduto. The callback hides
 * both again and, on success only, credits the money, saves and opens a confirmation prompt.
 * AbrePrompt builds that prompt and carregaPrompt fills its banner with the amount, the product
 * name and the money icon.
 */
using UnityEngine;
using Prime31;

public class compraDinheiro : MonoBehaviour {
	
	public string idProduto;
	public int dinheiro;
	public string nome;
	public string preco;
	
	void OnClick()
	{
		// Objects are hidden by scaling them to 0.001 rather than deactivating them, so
		// GameObject.Find can still locate them; showing them restores these full sizes.
		GameObject.Find("Trava").transform.localScale = new Vector3(770f,1638f,1f);
		GameObject.Find("Disco").transform.localScale = new Vector3(94f,94f,1f);
		
		IAP.purchaseConsumableProduct(idProduto, (bool didSucceed, string error) =>
                                              {
			if(!didSucceed)
			{
				GameObject.Find("Trava").transform.localScale = new Vector3(0.001f,0.001f,0.001f);
				GameObject.Find("Disco").transform.localScale = new Vector3(0.001f,0.001f,0.001f);
			}
			
			else
			{
				// The current balance and the lifetime stat grow by the same amount. With dinheiro
				// 500 and 1200 stored, "dinheiro" becomes 1700.
				PlayerPrefs.SetInt("dinheiro",PlayerPrefs.GetInt("dinheiro")+dinheiro);
				PlayerPrefs.SetInt("statsDinheiro",PlayerPrefs.GetInt("statsDinheiro")+dinheiro);
				
				GameObject.Find("Trava").transform.localScale = new Vector3(0.001f,0.001f,0.001f);
				GameObject.Find("Disco").transform.localScale = new Vector3(0.001f,0.001f,0.001f);
				
				PlayerPrefs.SetInt("compra",1);
				
				PlayerPrefs.Save();

				AbrePrompt ();
			}
			
		});
	}
	
	void AbrePrompt()
	{
		// DestroyImmediate removes the old prompt at once, so the later lookups of "PromptBox" and
		// the banner labels reach only the new copy.
		if(GameObject.Find("PromptPadrao") != null)
		{
			DestroyImmediate(GameObject.Find ("PromptPadrao"));
		}
		
		GameObject myPrefabInstance = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
		myPrefabInstance.name = "PromptPadrao";
		myPrefabInstance.transform.parent = GameObject.Find("Camera").transform;
		myPrefabInstance.transform.localPosition = new Vector3(0,0,-538);
		myPrefabInstance.transform.localScale = new Vector3(1f,1f,1f);
		
		carregaPrompt ();
		
		// Because the box starts at zero scale, the easeOutBack tween grows it to full size with a
		// slight overshoot over half a second.
		GameObject.Find ("PromptBox").transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", "easeOutBack"));
	    
	}

	void carregaPrompt()
	{
		GameObject prefab = Resources.Load("UI/CompraEfetuada") as GameObject;
		GameObject filho = Instantiate(prefab) as GameObject;
		filho.transform.parent = GameObject.Find("PromptBox").transform;
		filho.name = "CompraEfetuada";
		filho.transform.localPosition = new Vector3(0,0,0);
		filho.transform.localScale = new Vector3(1f,1f,1f);
		
		GameObject.Find ("ValorBanner").GetComponent<UILabel>().text = dinheiro.ToString();
		GameObject.Find ("NomeBanner").GetComponent<UILabel>().text = nome;
		GameObject.Find("IconeBanner").GetComponent<UISprite>().spriteName = "DINHEIRO";
	}
}

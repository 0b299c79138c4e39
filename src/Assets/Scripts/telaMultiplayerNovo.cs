/*
 * Fills the multiplayer screen with the local player's profile: band members, band name, points,
 * fans, a spinning miniature of the guitar in use and, once Google Play Games returns leaderboard
 * scores, the player's rank. Start reads PlayerPrefs and CryptoPlayerPrefs, swaps sprites or
 * fetches Facebook photos, and builds the MeusDados summary line. It then starts CarregaMiniatura,
 * which builds the guitar model after a short delay. The rank arrives later through
 * loadScoresSucceededEvent, which appends it to MeusDados and stores it in the public meuRank.
 * That handler is removed after its first result or when the component is disabled.
 */
using UnityEngine;
using System;
using System.Globalization;

using System.Collections;
using System.Collections.Generic;
using Prime31;

public class telaMultiplayerNovo : MonoBehaviour 
{ 
	/// <summary>
	/// Guitar model instantiated by CarregaMiniatura; stays null when no guitar is in use.
	/// </summary>
	private GameObject guitarra; 
	string qualAtual;
	/// <summary>
	/// Colour last applied to the base child; after the child loop its text form picks a base
	/// texture.
	/// </summary>
	Color corTemp;
	/// <summary>
	/// variaveisGuitarras of the instantiated guitar; its custom flag decides whether the stored
	/// colour and base textures are applied.
	/// </summary>
	public variaveisGuitarras guita;
	public somaPontos objPontos;
	/// <summary>
	/// Label text captured before the total is appended, so the label reads as that prefix followed
	/// by the number.
	/// </summary>
	string textoPontos;
	string textoFans;
	/// <summary>
	/// Ordinal rank text such as 21st; stays '-' until a score for this player is received.
	/// </summary>
	public string meuRank;
	
	void Start() 
		{
			objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
			meuRank = "-";

			// Scores are requested only when signed in; otherwise no rank is shown and meuRank
			// stays '-'.
			if (PlayGameServices.isSignedIn())
			{
				PlayGameServices.loadScoresForLeaderboard("YOUR_LEADERBOARD_ID", GPGLeaderboardTimeScope.AllTime, false, true);
			
				GPGManager.loadScoresSucceededEvent += loadScoresSucceededEvent;	
			}
			
	 		
			// For a Facebook character the sprite is hidden and the profile photo is shown
			// instead; the photo is fetched only while the Facebook session is valid.
			if(PlayerPrefs.GetString("personagemJogador") == "FACEBOOK")
    		{
    			bool loggedIn = FacebookCombo.isSessionValid();
				if(loggedIn == true)
				{
					StartCoroutine(Facebook.instance.fetchImageAtUrl("https://graph.facebook.com/v2.0/"+PlayerPrefs.GetString("IdFace")+"/picture?width=164&height=164", (tex) => {   		
		 				GameObject.Find("MeuPersonagemFace").GetComponent<UITexture>().mainTexture = tex;
					}));
				}
				
				GameObject.Find("MeuPersonagem").GetComponent<UISprite>().enabled=false;
				
    		}
    		else
    		{
    			GameObject.Find("MeuPersonagem").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("personagemJogador");
	
				GameObject.Find("MascaraFoto").GetComponent<UITexture>().enabled=false;
				GameObject.Find("MeuPersonagemFace").GetComponent<UITexture>().enabled=false;		
    		}	
    		    	
			
			// Without a stored vocalist the sprite falls back to VAZIO; the bassist and drummer
			// have no such fallback, so a missing key gives an empty sprite name, because
			// GetString returns an empty string.
			if(PlayerPrefs.HasKey("vocaisEmUso"))
   			{
   				GameObject.Find("Vocal").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("vocaisEmUso").ToUpper();
   			}
   			else
   			{
   				GameObject.Find("Vocal").GetComponent<UISprite>().spriteName = "VAZIO";
   			}
   			
   			// Bassist and drummer follow the same pattern: FACEBOOK hides the sprite and loads a
   			// photo from the id under the matching ...Facebook key; any other value becomes the
   			// upper-cased sprite name and the photo mask is hidden.
   			if(PlayerPrefs.GetString("baixistasEmUso")!= "FACEBOOK")
    		{
    			GameObject.Find("Baixista").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("baixistasEmUso").ToUpper();
	
				GameObject.Find("MascaraFotoBaixista").GetComponent<UITexture>().enabled=false;
				GameObject.Find("MeuBaixistaFace").GetComponent<UITexture>().enabled=false;
    			
    		}
    		else
    		{
    			GameObject.Find("Baixista").GetComponent<UISprite>().enabled=false;
    			bool loggedIn = FacebookCombo.isSessionValid();
    			if(loggedIn == true)
    			{
	    			string idFace = PlayerPrefs.GetString("baixistasFacebook");
					StartCoroutine(Facebook.instance.fetchImageAtUrl("https://graph.facebook.com/v2.0/"+idFace+"/picture?width=200&height=200", (tex) => {   		
		 				GameObject.Find("MeuBaixistaFace").GetComponent<UITexture>().material.mainTexture = tex;
					}));
    			}
    		}   
    		
    		if(PlayerPrefs.GetString("bateristasEmUso")!= "FACEBOOK")
    		{
    			GameObject.Find("Baterista").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("bateristasEmUso").ToUpper();
    			
				GameObject.Find("MascaraFotoBaterista").GetComponent<UITexture>().enabled=false;
				GameObject.Find("MeuBateristaFace").GetComponent<UITexture>().enabled=false;
    			
    		}
    		else
    		{
    			GameObject.Find("Baterista").GetComponent<UISprite>().enabled=false;
    			bool loggedIn = FacebookCombo.isSessionValid();
    			if(loggedIn == true)
    			{
	    			string idFace = PlayerPrefs.GetString("bateristasFacebook");
					StartCoroutine(Facebook.instance.fetchImageAtUrl("https://graph.facebook.com/v2.0/"+idFace+"/picture?width=200&height=200", (tex) => {   		
		 				GameObject.Find("MeuBateristaFace").GetComponent<UITexture>().material.mainTexture = tex;
					}));
    			}
    		} 
    		
    		GameObject.Find("NomeBanda").GetComponent<UILabel>().text = PlayerPrefs.GetString("nomeBanda");
   			// The label's existing text is kept as a prefix: a label reading 'Points: ' with
   			// pontosTotais 1200 becomes 'Points: 1200'.
   			textoPontos = GameObject.Find("PontosTotais").GetComponent<UILabel>().text;
    		GameObject.Find("PontosTotais").GetComponent<UILabel>().text = textoPontos+objPontos.pontosTotais;
    		
    		textoFans = GameObject.Find("FansTotais").GetComponent<UILabel>().text;
    		GameObject.Find("FansTotais").GetComponent<UILabel>().text = textoFans+CryptoPlayerPrefs.GetInt("fans", 0).ToString();
    		
    		// Built only after both labels above are updated, so the summary carries the numbers;
    		// the rank is appended later by the score handler.
    		GameObject.Find("MeusDados").GetComponent<UILabel>().text = GameObject.Find("PontosTotais").GetComponent<UILabel>().text+" - "+GameObject.Find("FansTotais").GetComponent<UILabel>().text;
    		
      		StartCoroutine(CarregaMiniatura());  
      		}
      		
	/// <summary>
	/// Builds the miniature for the slot stored in guitarraEmUso, doing nothing when no guitars are
	/// owned or the slot is 0.
	/// </summary>
	public IEnumerator CarregaMiniatura ()
		{
			yield return new WaitForSeconds(0.2f);
			if (PlayerPrefs.GetInt("quantidadeGuitarras")>0 && PlayerPrefs.GetInt("guitarraEmUso")!=0)
				{
					// The slot number picks the name key: slot 3 reads nomeGuitarra3 and loads the
					// prefab Guitarras/<name>PF.
					qualAtual = PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"));
					guitarra = (GameObject) Instantiate( Resources.Load("Guitarras/"+qualAtual+"PF") );
					guitarra.name = qualAtual+"Miniatura";
	            	guitarra.transform.parent = GameObject.Find("GuitarraMiniatura").transform;
	
	            	guitarra.transform.localPosition = new Vector3(0f,-118f,-20f);
				 	// Starts at zero scale so the tween at the end can grow it.
				 	guitarra.transform.localScale = new Vector3(0f,0f,0f);
				 	guitarra.transform.eulerAngles = new Vector3(0f,180f,180f);
				 	
				 	guita = guitarra.GetComponent<variaveisGuitarras>();
				 	
				 	// The model and each of its direct children go to the NGUI layer so the UI
				 	// camera draws them.
				 	guitarra.layer = LayerMask.NameToLayer("NGUI");
				 	
				 	// The normal spinner is turned off and giraMiniatura is attached by name in
				 	// its place.
				 	guitarra.GetComponent<giraGuitarras>().enabled=false;
				 	guitarra.AddComponent("giraMiniatura");
					
					foreach (Transform child in guitarra.transform)
					{
						child.gameObject.layer = LayerMask.NameToLayer("NGUI");
						// Renaming base and adesivo gives them distinct names, so GameObject.Find
						// can reach the base after the loop.
						if(child.name=="base")
						{
							child.name = "baseMiniatura";
							if (PlayerPrefs.HasKey("corGuitarra"+PlayerPrefs.GetInt("guitarraEmUso")) && guita.custom == false)
							{
							
								// Substring(5) drops a five-character prefix and the rest splits
								// on commas; for a value in Color.ToString form such as RGBA(0.1,
								// 0.2, 0.3, 1.000) this gives 0.1, 0.2, 0.3 and the alpha part,
								// and the alpha is replaced by 1.
								string[] cor = PlayerPrefs.GetString("corGuitarra"+PlayerPrefs.GetInt("guitarraEmUso")).Substring(5).Split(',');
								child.renderer.material.color = new Color(float.Parse(cor[0], CultureInfo.InvariantCulture), float.Parse(cor[1], CultureInfo.InvariantCulture), float.Parse(cor[2], CultureInfo.InvariantCulture), 1);
								corTemp = child.renderer.material.color;
							} 
						}
						if(child.name=="adesivo")
						{
							child.name = "adesivoMiniatura";
							if (PlayerPrefs.HasKey("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso")))
							{
								child.renderer.material.mainTexture = Resources.Load("Adesivos/"+PlayerPrefs.GetString("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso"))) as Texture;
							}
							else
							{
							
								// With no sticker stored, the sticker material is tinted fully
								// transparent so nothing shows.
								child.renderer.material.SetColor("_Color", new Color(0f,0f,0f,0f));
							}  
						}
					}
					
					if (guita.custom == false)
						
					{
						// Colours are matched by their ToString text, which rounds each channel to
						// three decimals, so only colours that print exactly as these strings get
						// one of the base textures below; others keep the prefab's base.
						if(corTemp.ToString()=="RGBA(0.984, 0.545, 0.004, 1.000)" || corTemp.ToString()=="RGBA(0.914, 0.529, 0.180, 1.000)")
						{
							GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/EpiphoneGibsonBaseSun") as Texture;
						}
						else if(corTemp.ToString()=="RGBA(0.761, 0.561, 0.161, 1.000)" || corTemp.ToString()=="RGBA(0.761, 0.565, 0.173, 1.000)")
						{
							GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/FenderJaguarJazzmasterBaseSun") as Texture;
						}
						else if(corTemp.ToString()=="RGBA(0.965, 0.624, 0.110, 1.000)")
						{
							GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSun") as Texture;
						}
						else if(corTemp.ToString()=="RGBA(0.063, 0.353, 0.647, 1.000)")
						{
							GameObject.Find("baseMiniatura").renderer.material.mainTexture = Resources.Load("Textures/LesPaulBaseSunAzul") as Texture;
						}
					}
		
					// Grows the miniature from zero to 2000 on each axis over one second.
					iTween.ScaleTo(guitarra, iTween.Hash("scale",new Vector3(2000f, 2000f, 2000f), "time",1));
				}
    	}
    /// <summary>
    /// Finds this player's entry by comparing playerId with the id saved under idGC, and turns its
    /// rank into an English ordinal.
    /// </summary>
    private void loadScoresSucceededEvent( List<GPGScore> scores )
	{
		foreach( var score in scores )
			if(score.playerId == PlayerPrefs.GetString("idGC")){
			
			// The mod 100 checks keep the teens on th: 21 gives 21st, 11 gives 11th, 112 gives
			// 112th, 23 gives 23rd.
			if(score.rank % 10 == 1 && score.rank % 100 != 11){
			GameObject.Find("Rank").GetComponent<UILabel>().text = score.rank+"st";
			meuRank = score.rank+"st";}
			else if(score.rank % 10 == 2 && score.rank % 100 != 12){
			GameObject.Find("Rank").GetComponent<UILabel>().text = score.rank+"nd";
			meuRank = score.rank+"nd";}
			else if(score.rank % 10 == 3 && score.rank % 100 != 13){
			GameObject.Find("Rank").GetComponent<UILabel>().text = score.rank+"rd";
			meuRank = score.rank+"rd";}
			else{
			GameObject.Find("Rank").GetComponent<UILabel>().text = score.rank+"th";
			meuRank = score.rank+"th";
			}
			
			}

		// Runs even when no score matched, and then ' - RANK: -' is appended.
		GameObject.Find("MeusDados").GetComponent<UILabel>().text = GameObject.Find("MeusDados").GetComponent<UILabel>().text+" - RANK: "+meuRank;
		
		// we only want the very first result so remove the delegate so it doesnt fire again and again
		GPGManager.loadScoresSucceededEvent -= loadScoresSucceededEvent;
	}
	
	
	void OnDisable()
	{ 
		// Removing a handler that is no longer attached does nothing, so this is harmless after
		// the handler has removed itself.
		GPGManager.loadScoresSucceededEvent -= loadScoresSucceededEvent;
	}
}

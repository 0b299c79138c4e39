/*
 * Fills the clash screen from saved preferences: the player's side shows either a Facebook profile
 * picture or a character sprite, and the rival side shows a character chosen by the saved clash
 * number. The four UI fields are assigned in the scene and are all used inside Start.
 */
using UnityEngine;
using Prime31;

public class clashOfStars : MonoBehaviour 
{
	public UISprite meuPersonagem;
	public UISprite adversario;
	public UITexture fotoFace;
	public UITexture mascaraFace;
	
	void Start () 
	{
		//1 - PUBLICA A FACE DO JOGADOR NA FRENTE DO CLASH OF STARS
		if(PlayerPrefs.GetString("personagemJogador") == "FACEBOOK")
		{
			// The photo is only requested with a valid session, but the character sprite is hidden
			// either way, so without a session the face slot keeps its scene texture.
			bool isSessionValid = Prime31.FacebookCombo.isSessionValid();
			if(isSessionValid)
			{
				// The coroutine assigns the 186x186 picture in its callback, so the photo appears
				// some frames after Start has returned.
				StartCoroutine(Prime31.Facebook.instance.fetchImageAtUrl("https://graph.facebook.com/v2.0/" + PlayerPrefs.GetString("IdFace") + "/picture?width=186&height=186", tex => 
				{
					fotoFace.mainTexture = tex;
				}));
			}
			meuPersonagem.enabled = false;
		}
		else
		{
			// Any value other than "FACEBOOK" is used directly as the sprite name, which is an
			// empty string when the key is missing.
			meuPersonagem.spriteName = PlayerPrefs.GetString("personagemJogador");
			fotoFace.enabled = false;
			mascaraFace.enabled = false;
		}
		
		//2 - PUBLICA A FOTO DA BANDINHA RIVAL
		switch (PlayerPrefs.GetInt("clashOfStars"))
		{
		// Each case from 1 to 9 names one rival, and BOB replaces it when the player already uses
		// that character. Any other value, including 0 for a missing key, matches no case and
		// leaves the rival sprite as set in the scene.
		case 1:
			//AMY
			if(PlayerPrefs.GetString("personagemJogador") != "AMY")
			{
				adversario.spriteName = "AMY";
			}
			else //BOB
			{
				adversario.spriteName = "BOB";
			}
			break;
		case 2: 
			//AXL
			if(PlayerPrefs.GetString("personagemJogador") != "AXL")
			{
				adversario.spriteName = "AXL";
			}
			else //BOB
			{
				adversario.spriteName = "BOB";
			}
			break;
		case 3: 
			//AVRIL
			if(PlayerPrefs.GetString("personagemJogador") != "AVRIL")
			{
				adversario.spriteName = "AVRIL";
			}
			else //BOB
			{
				adversario.spriteName = "BOB";
			}
			break;
		case 4: 
			//DAVE
			if(PlayerPrefs.GetString("personagemJogador") != "DAVE")
			{
				adversario.spriteName = "DAVE";
			}
			else //BOB
			{
				adversario.spriteName = "BOB";
			}
			break;
		case 5: 
			//IAN
			if(PlayerPrefs.GetString("personagemJogador") != "IAN")
			{
				adversario.spriteName = "IAN";
			}
			else //BOB
			{
				adversario.spriteName = "BOB";
			}
			break;
		case 6: 
			//JAPA
			if(PlayerPrefs.GetString("personagemJogador") != "JAPA")
			{
				adversario.spriteName = "JAPA";
			}
			else //BOB
			{
				adversario.spriteName = "BOB";
			}
			break;
		case 7: 
			//LENNY
			if(PlayerPrefs.GetString("personagemJogador") != "LENNY")
			{
				adversario.spriteName = "LENNY";
			}
			else //BOB
			{
				adversario.spriteName = "BOB";
			}
			break;
		case 8: 
			//KURT
			if(PlayerPrefs.GetString("personagemJogador") != "KURT")
			{
				adversario.spriteName = "KURT";
			}
			else //BOB
			{
				adversario.spriteName = "BOB";
			}
			break;
		case 9: 
			//MICK
			if(PlayerPrefs.GetString("personagemJogador") != "MICK")
			{
				adversario.spriteName = "MICK";
			}
			else //BOB
			{
				adversario.spriteName = "BOB";
			}
			break;
		}
	}
}

using UnityEngine;
using Heyzap;
using System;

public class chartboostVideo : MonoBehaviour 
{
	/// <summary>
	/// Any value other than 1 shows the denied prompt. OnClick sets 1 for "may watch a free video"
	/// and 0 for the VIP-only case.
	/// </summary>
	private int permissao; //0 = pode ver VIP, 1 = pode ver 1 free
	
	void Start () 
	{

		//1 - conta quantos videos foram assistidos no dia de hoje para resetar o contador
		if(PlayerPrefs.HasKey("cliqueVideo") == false || DateTime.Parse(PlayerPrefs.GetString("cliqueVideo")) < DateTime.Now.Date)
		{
			// The daily counter resets when no click is stored or the last stored click is before
			// today's midnight.
			PlayerPrefs.SetInt("viuVideos", 0);
		}

		//2a - conta quantos videos foram assistidos hoje e deixa em cinza e bloqueado caso passe de 2 videos
		if(PlayerPrefs.HasKey("cliqueVideo"))
		{
			// Greys out the clip only if the last click is after today's midnight and at least 2
			// videos have been watched.
			if(DateTime.Parse(PlayerPrefs.GetString("cliqueVideo")) > DateTime.Now.Date)
			{
				if(PlayerPrefs.GetInt("viuVideos") >= 2)
				{
					GameObject.Find("VideoClipBackground").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1); //deixa em cinza
				}	
			}
		}
	}
	
	void OnClick() 
	{
		//2 - conta quantos videos foram assistidos hoje e bloqueia caso passe de 2 videos
		if(PlayerPrefs.HasKey("cliqueVideo") == false || DateTime.Parse(PlayerPrefs.GetString("cliqueVideo")) < DateTime.Now.Date) // se ultimo clique for antes de hoje
		{
			permissao = 1;
			AbrePrompt(); // NOVO area prompt padrao
		}
		else
		{
			// The daily limit is 2. It must match the limits in Start and in the listener that
			// greys out the clip.
			if(PlayerPrefs.GetInt("viuVideos") < 2) // se viu videos < 2, ok
			{
				permissao = 1;
				AbrePrompt(); // NOVO area prompt padrao
			}
			else //se viu videos >= 2, nao pode, VIP mode
			{
				permissao = 0;
				AbrePrompt(); // NOVO area prompt padrao
			}
		}
	}

	//AREA PROMPT PADRAO
	void AbrePrompt()
	{
		if (GameObject.Find("PromptPadrao"))
		{
			// This uses DestroyImmediate because a deferred Destroy would leave the old prompt in
			// place for this frame. Find("PromptBox") below could then return the old box instead
			// of the new one.
			DestroyImmediate (GameObject.Find ("PromptPadrao"));
		}
		
		GameObject promptPadrao = Instantiate(Resources.Load("UI/PromptPadrao"))as GameObject;
		promptPadrao.name = "PromptPadrao";
		promptPadrao.transform.parent = GameObject.Find("Camera").transform;
		promptPadrao.transform.localPosition = new Vector3(0f, 0f, -538f);
		promptPadrao.transform.localScale = new Vector3(1f, 1f, 1f);

		//CARREGA PROMPT
		carregaPrompt ();

		//ANIMA O PROMPT DE ABERTURA
		GameObject.Find("PromptBox").transform.localScale = new Vector3(0f,0f,0f);	
		iTween.ScaleTo (GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(1f,1f,1f), "time", 0.5f, "easetype", "easeOutBack"));
	}

	/// <summary>
	/// This runs after PromptPadrao is created, because it parents under PromptBox. It reads the
	/// permissao value set by OnClick.
	/// </summary>
	void carregaPrompt()
	{
		if(permissao == 1) //PODE TER O VIDEO NOVO (SE TEM <2 e <24h)
		{
			GameObject prefab = Resources.Load("UI/VideoVer") as GameObject;
			GameObject filho =  Instantiate(prefab)as GameObject;
			filho.transform.parent = GameObject.Find("PromptBox").transform;
			filho.name = "VideoVer";
			filho.transform.localPosition = new Vector3(0f, 0f, 0f);
			filho.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		else //NAO PODE TER O VIDEO NOVO
		{
			GameObject prefab = Resources.Load("UI/VideoVerNegado") as GameObject;
			GameObject filho =  Instantiate(prefab)as GameObject;
			filho.transform.parent = GameObject.Find("PromptBox").transform;
			// Both variants use the name "VideoVer", so lookups by name don't depend on which one
			// was shown.
			filho.name = "VideoVer";
			filho.transform.localPosition = new Vector3(0f, 0f, 0f);
			filho.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
}

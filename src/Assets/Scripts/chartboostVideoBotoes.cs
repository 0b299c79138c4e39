using UnityEngine;
using Heyzap;
using System;

public class chartboostVideoBotoes : MonoBehaviour 
{
	#if !UNITY_WEBGL
	private Heyzap.HZIncentivizedAd.AdDisplayListener listener;
	#endif
	
	void OnEnable () 
	{
		//INICIALIZA O LISTENER DO ON CLOSE
		#if !UNITY_WEBGL
		listener = delegate (string adState, string adTag) 
		{
		};
		listener = null;
		#endif
	}
	
	void OnDisable()
	{
		#if !UNITY_WEBGL
		listener = null;
		#endif
	}
	
	void OnClick() 
	{
		#if !UNITY_WEBGL
		if(listener != null)
		{
			listener = null;
		}
		#endif

		//CLICOU NO BOTAO DE VER, ENTAO MOSTRA O VIDEO NORMALMENTE
		if (name == "Ver") 
		{
			#if !UNITY_WEBGL
			//A LOGICA AQUI E FAZER O VIDEO APARECER IMEDIATAMENTE PARA QUE A PROXIMA VEZ A CHAMADA VENHA PRONTA. :D
			if (Heyzap.HZIncentivizedAd.isAvailable()) 
			{
				Heyzap.HZIncentivizedAd.show();
				Heyzap.HZIncentivizedAd.fetch();
			}
			#endif

			#if !UNITY_WEBGL
			listener = delegate (string adState, string adTag) 
			{
			};
			listener = null;
			if(listener == null )
			{
				listener = delegate(string adState, string adTag) 
				{
					if (adState.Equals("audio_starting")) 
					{					
						//ROTINA PARA QUANDO APARECER O VIDEO (MUDA O VOLUME INDEPENDETENTE SE ESTA MUDO OU NAO)
						AudioListener.volume = 0f; //MEXE NO VOLUME GERAL PARA QUE O JOGO SE SILENCIE
					}
					
					if (adState.Equals("audio_finished")) 
					{					
						//ROTINA PARA QUANDO TERMINAR O VIDEO (MUDA O VOLUME INDEPENDETENTE SE ESTA MUDO OU NAO)
						if(!PlayerPrefs.HasKey("volume") || PlayerPrefs.GetInt("volume") != 0)
						{
							AudioListener.volume = 0.5f; //MEXE NO VOLUME GERAL PARA QUE O JOGO VOLTE AO NORMAL
						}
					}
					
					if (adState.Equals("click"))
					{ 
						if(!PlayerPrefs.HasKey("volume") || PlayerPrefs.GetInt("volume") != 0)
						{
							AudioListener.volume = 0.5f; //MEXE NO VOLUME GERAL PARA QUE O JOGO VOLTE AO NORMAL (CASO CLIQUE EM ENVIAR SEM ASSISTIR TUDO)
						}
					}

					if (adState.Equals("incentivized_result_complete")) 
					{					
						//LIBEROU ESTRELAS
						PlayerPrefs.SetInt("estrelas", PlayerPrefs.GetInt("estrelas") + 1);
						PlayerPrefs.SetInt("statsEstrelas", PlayerPrefs.GetInt("statsEstrelas") + 1);
						
						//CLICOU NO VIDEO
						PlayerPrefs.SetString("cliqueVideo", DateTime.Now.ToString());
						
						//ADICIONA UM VIDEO NO CLIP
						PlayerPrefs.SetInt("viuVideos",PlayerPrefs.GetInt("viuVideos") + 1);
						
						FechaPrompt();
						
						//RESTAURA VOLUME SE NAO ESTIVER MUDO
						if(!PlayerPrefs.HasKey("volume") || PlayerPrefs.GetInt("volume") != 0)
						{
							AudioListener.volume = 0.5f; //MEXE NO VOLUME GERAL PARA QUE O JOGO VOLTE AO NORMAL
						}
						
						//SE VIU 2, DEIXA O CLIP EM CINZA, NAO TEM MAIS DIREITO A ESSE
						if(PlayerPrefs.GetInt("viuVideos") >= 2)
						{
							GameObject.Find("VideoClipBackground").GetComponent<UISlicedSprite>().color = new Color(0.5f,0.5f,0.5f,1); //deixa em cinza
						}
						
						listener = null;
					}
					
				};
				Heyzap.HZIncentivizedAd.setDisplayListener( listener);
			}
			#endif
		} 
		else if (name == "Cancel") 
		{
			iTween.ScaleTo (GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0f,0f,0f), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", this.gameObject));
		}
	}

	void FechaPrompt()
	{
		DestroyImmediate (GameObject.Find ("PromptPadrao"));
		Resources.UnloadUnusedAssets();
	}
}

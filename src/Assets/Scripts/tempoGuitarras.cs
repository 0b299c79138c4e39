/*
 * Each frame, checks whether the guitar shown by carregaGuitarra is the one stored at
 * posicaoGuitarra and still has a pending arrival time. While that time lies ahead, it passes the
 * remaining seconds to the BotaoTempo prompt and shows a countdown on Cronometro. Once the time
 * has passed, it slides the timer button away, brings in the already-bought button with this
 * position, and destroys the colour pickers and the colour arrow.
 */
using UnityEngine;
using System;

public class tempoGuitarras : MonoBehaviour
{
	//Chama objetos
	private DateTime horaRecebimento;
	public carregaGuitarra objeto;
	
	//Variáveis
	private string guitaAtual;
	private string tempoFinal;
	public int posicaoGuitarra;
	private GameObject cronometro;
	private GameObject guitarra;
	
	private Color corTemp;
	private variaveisGuitarras componente;
	private Color[] conjCores;
	
	private void Awake()
	{
		//Pega tempos
		objeto = GetComponent<carregaGuitarra>();	
		// Cronometro is found only once, so it must already exist when this object wakes.
		cronometro = GameObject.Find("Cronometro");
	}
	
	private void Update()
	{
		//Pega guitarra atual
		guitaAtual = objeto.guitarraAtual;
		
		// All four conditions must hold: the name key and the time key exist, the stored name
		// equals the current guitar, and the time is not "0".
		if(PlayerPrefs.HasKey("nomeGuitarra"+posicaoGuitarra.ToString()) && PlayerPrefs.HasKey ("tempoGuitarra"+posicaoGuitarra.ToString()) && PlayerPrefs.GetString("nomeGuitarra"+posicaoGuitarra.ToString()) == (guitaAtual) && PlayerPrefs.GetString("tempoGuitarra"+posicaoGuitarra.ToString()) != "0")
		{
			//Pega tempo
			horaRecebimento = DateTime.ParseExact(PlayerPrefs.GetString("tempoGuitarra"+posicaoGuitarra), "dd/MM/yyyy-HH:mm:ss", null);
		
			//Pega tempo
			if(GameObject.Find(guitaAtual + "PF") != null)
			{
				if(horaRecebimento > DateTime.Now)
				{	
					TimeSpan intervalo = horaRecebimento.Subtract(DateTime.Now);
				
					GameObject.Find("BotaoTempo").GetComponent<PromptPadrao>().nomeProduto = "guitarra";
					GameObject.Find("BotaoTempo").GetComponent<PromptPadrao>().tipoProduto = "tempoGuitarra"+posicaoGuitarra.ToString();
					GameObject.Find("BotaoTempo").GetComponent<PromptPadrao>().tempoProduto = intervalo.TotalSeconds.ToString();
				
					tempoFinal = string.Empty;
				
					// Hours are left out when they are zero and are not wrapped at 24. For
					// example, 1 h 5 min 7 s shows "1:05:07", 4 min 30 s shows "04:30", and 26 h
					// shows "26:" followed by minutes and seconds.
					if(((int)intervalo.TotalHours).ToString() != "0")
						tempoFinal += ((int)intervalo.TotalHours).ToString() + ":";
				
					if(intervalo.Minutes < 10)
						tempoFinal += "0" + intervalo.Minutes.ToString() + ":";
					else
						tempoFinal += intervalo.Minutes.ToString() + ":";
				
					if(intervalo.Seconds < 10)
						tempoFinal += "0" + intervalo.Seconds.ToString();
					else
						tempoFinal += intervalo.Seconds.ToString();				
					
					cronometro.GetComponent<UILabel>().text = tempoFinal;
				
				} else {
					
					//Some botões
					iTween.MoveTo(GameObject.Find("BotaoTempo"), iTween.Hash("position", new Vector3(238, -500, 20), "time", 1, "islocal", true));
					iTween.MoveTo(GameObject.Find("BotaoJaComprada"), iTween.Hash("position", new Vector3(187, 325, 20), "time", 0.4f, "islocal", true));
					GameObject.Find("JaComprada").GetComponent<dadosGuitarra>().posicao = posicaoGuitarra;
					
					//Apaga cores
					componente = GameObject.Find(guitaAtual + "PF").GetComponent<variaveisGuitarras>();	
					// There is one colour object per entry in cores, named Cor1 to CorN.
					conjCores = new Color[componente.cores.Length];
					for(int i = 0;i < componente.cores.Length;i++)
					{
						Destroy(GameObject.Find("Cor"+(i+1)));
					}
				
					//Apaga seta de cor
					GameObject.Find("SetaCor").GetComponent<UISprite>().enabled = false;
					
				}		
			}
		}
	}
}

//Script usado para usar uma guitarra
//Pega qual está em uso, esconde ela e carrega a nova
using UnityEngine;

public class usaGuitarra : MonoBehaviour
{
	//Chama ojetos
	public GameObject guitarra;
	public int qualGuitaUsar;
	
	//Variáveis
	private string qualAtual;
	private Color corTemp;
	private variaveisGuitarras guita;
	public somaPontos objPontos;
	
	private void OnClick()
	{
		//Verifica tipo de buttom
		if(name == "Use"){
			//Chama pontos
			objPontos  = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
			objPontos.AtualizaPontos();
			
			//Tira prompt
			iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
			// Usar runs while the prompt is still shrinking; FechaPrompt fires 0.5 s later.
			Usar();
		} else {
			//Tira prompt
			iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0,0,0), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
		}
	}
	
	private void Usar()
	{
		// With no guitars recorded, nothing changes, including the points.
		if(PlayerPrefs.GetInt("quantidadeGuitarras") > 0)
		{
		//---------------------Destroi miniatura anterior e carrega a nova--------------------------------//
	
		if(GameObject.Find("Main Camera").GetComponent<carregaMiniatura>())
		{
			// The old thumbnail is found before guitarraEmUso is overwritten, because its name key
			// is built from the current index.
			Destroy(GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso").ToString()) + "Miniatura"));
		
			//Bota posição da guitarra em uso na variável
			PlayerPrefs.SetInt("guitarraEmUso", qualGuitaUsar);
		
			//Chama miniatura
			GameObject.Find("Main Camera").GetComponent<carregaMiniatura>().Miniatura();
		} else {
			//Verifica se é a única guitarra
			if(PlayerPrefs.GetInt("quantidadeGuitarras") == 1)
			{
				// With a single guitar, the switch happens only when the in-use guitar has no
				// thumbnail; otherwise nothing is destroyed or reloaded.
				if(GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso").ToString()) + "Miniatura") == null)
				{
					//Bota posição da guitarra em uso na variável
					PlayerPrefs.SetInt("guitarraEmUso", qualGuitaUsar);
		
					GameObject.Find("Main Camera").GetComponent<miniaturaMedia>().CarregaIntermediario();
				}
			} else {
				Destroy(GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso").ToString()) + "Miniatura"));
		
				//Bota posição da guitarra em uso na variável
				PlayerPrefs.SetInt("guitarraEmUso", qualGuitaUsar);
		
				GameObject.Find("Main Camera").GetComponent<miniaturaMedia>().CarregaIntermediario();
			}
		}
		
		//-----------------------------------------Atualiza pontos-------------------------------------------//
		objPontos.pontosGuitarra = PlayerPrefs.GetInt("pontosGuitarra" + PlayerPrefs.GetInt("guitarraEmUso"));
		objPontos.pontosAdesivo = PlayerPrefs.GetInt("poderAdesivos" + PlayerPrefs.GetInt("guitarraEmUso"));
		objPontos.pontosCaptador = PlayerPrefs.GetInt("poderCaptadores" + PlayerPrefs.GetInt("guitarraEmUso"));
		objPontos.pontosPalheta = PlayerPrefs.GetInt("poderPalhetas" + PlayerPrefs.GetInt("guitarraEmUso"));
		objPontos.pontosCordas = PlayerPrefs.GetInt("poderCordas" + PlayerPrefs.GetInt("guitarraEmUso"));
		
		objPontos.AtualizaPontos();
		
		}
	}
	
	//Fecha prompt
	private void FechaPrompt()
	{
		//Tira prompt
		DestroyImmediate(GameObject.Find("PromptPadrao"));
		Resources.UnloadUnusedAssets();
		
		if(GameObject.Find("PromptTutorial"))
			Destroy(GameObject.Find("PromptTutorial"));
		
		// Tutorial step 2 advances to 9 only in scenes where carregaGuitarra sits on the Main
		// Camera.
		if(PlayerPrefs.GetInt("tutorial") == 2 && GameObject.Find("Main Camera").GetComponent<carregaGuitarra>())
		{			
			GameObject.Find("Main Camera").GetComponent<carregaGuitarra>().TutorialViaBotao(9);
		}
	}
}

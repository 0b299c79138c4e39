/*
 * Runs the MinhaBanda screen from the Main Camera and also sits on each owned-guitar button. A
 * button click stores the slot number parsed from its name in the camera's qualUsar. AlteraBotoes
 * labels the buttons from the purchase slots in PlayerPrefs and loads the in-use guitar's stats
 * into somaPontos. Tutorial step 3 opens prompt 10, and step 12 sets the back arrow bouncing.
 */
using UnityEngine;
using System.Collections;

// Tela MinhaBanda: fica na "Main Camera" e nos botões das guitarras compradas (MinhaGuitarra1, MinhaGuitarra2...),
// que tem também o PromptPadrao que abre o prompt de usar (o "Use" do usarGuitarra)
public class carregaMinhaBanda : MonoBehaviour 
{
	public int qualUsar;
	public somaPontos objPontos;
	GameObject prompt;
	
	void Start() 
	{
		// Button instances stop here, so only the camera's instance sets up the screen.
		if(name != "Main Camera")
		{
			return;
		}
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		
		GameObject.Find("SetaVolta").GetComponent<UISprite>().enabled = false;
		
		AlteraBotoes();
		
		if(PlayerPrefs.GetInt("tutorial") == 3)
		{
			StartCoroutine(Tutorial(10));
		}
	}
	
	// botão de uma guitarra: guarda qual vai ser usada
	void OnClick()
	{
		// Example: a button named MinhaGuitarra3 stores 3.
		GameObject.Find("Main Camera").GetComponent<carregaMinhaBanda>().qualUsar = int.Parse(name.Replace("MinhaGuitarra", ""));
	}
	
	public void AlteraBotoes()
	{
		for(int i = 1; i <= PlayerPrefs.GetInt("quantidadeGuitarras"); i++)
		{
			// Slots run from 1 to quantidadeGuitarras, as the purchase writes them, and a slot
			// with no button on screen is skipped. A button can be clicked only when its
			// entregaGuitarra is 1 and it is not the guitar in use.
			if(GameObject.Find("MinhaGuitarra" + i))
			{
				GameObject botao = GameObject.Find("MinhaGuitarra" + i);
				botao.GetComponentInChildren<UILabel>().text = PlayerPrefs.GetString("nomeJogoGuitarra" + i);
				
				// só pode usar a que já chegou e não está em uso
				botao.collider.enabled = PlayerPrefs.GetInt("entregaGuitarra" + i) == 1 && PlayerPrefs.GetInt("guitarraEmUso") != i;
			}
		}
		
		// With guitarraEmUso at 2, the keys read are pontosGuitarra2, poderAdesivos2 and so on.
		// AtualizaPontos then refreshes the display.
		objPontos.pontosGuitarra = PlayerPrefs.GetInt("pontosGuitarra" + PlayerPrefs.GetInt("guitarraEmUso"));
		objPontos.pontosAdesivo = PlayerPrefs.GetInt("poderAdesivos" + PlayerPrefs.GetInt("guitarraEmUso"));
		objPontos.pontosCaptador = PlayerPrefs.GetInt("poderCaptadores" + PlayerPrefs.GetInt("guitarraEmUso"));
		objPontos.pontosPalheta = PlayerPrefs.GetInt("poderPalhetas" + PlayerPrefs.GetInt("guitarraEmUso"));
		objPontos.pontosCordas = PlayerPrefs.GetInt("poderCordas" + PlayerPrefs.GetInt("guitarraEmUso"));
		objPontos.AtualizaPontos();
	}
	
	void PromptTutorial(int qualTutorial)
	{
		if(GameObject.Find("PromptTutorial"))
		{
			Destroy(GameObject.Find("PromptTutorial"));
		}
		
		prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
		objPontos.controleTutorial = qualTutorial;
		prompt.name = "PromptTutorial";
		prompt.transform.parent = GameObject.Find("Camera").transform;
		prompt.transform.localPosition= new Vector3(0f,0f,-300f);
		// The prompt starts at a tenth of its size and grows to full scale over 0.5 s.
		prompt.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		
		prompt.transform.FindChild("Titulo").GetComponent<carregaTexto>().TextoDinamico("tutTitulo" + qualTutorial);
		prompt.transform.FindChild("Frase").GetComponent<carregaTexto>().TextoDinamico("tutTexto" + qualTutorial);
		
		iTween.ScaleTo(prompt,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.5f,"easetype","easeOutBack"));
		
		// Tutorial prompts on this screen hide the Retry button and clear its label.
		prompt.transform.FindChild("Retry").collider.enabled = false;
		GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
		GameObject.Find("LabelRetry").GetComponent<UILabel>().text = "";
	}
	
	public void TutorialViaBotao(int qualTutorial)
	{
		Resources.UnloadUnusedAssets();
		StartCoroutine(Tutorial(qualTutorial));
	}
	
	public IEnumerator Tutorial(int qualTutorial)
	{
		// Only steps 10 and 12 act. Step 10 opens its prompt after half a second.
		if(qualTutorial == 10)
		{
			yield return new WaitForSeconds(0.5f);
			PromptTutorial(10);
		}
		
		// seta no botão de voltar pra tela principal (VoltaMinhaBanda)
		if(qualTutorial == 12)
		{
			GameObject.Find("SetaVolta").GetComponent<UISprite>().enabled = true;
			iTween.MoveTo(GameObject.Find("SetaVolta"),
				iTween.Hash(
				"position",new Vector3(-297f,250f,-100f),
				"time",0.5f,
				"islocal",true,
				"loopType","pingPong"));
		}
	}
}

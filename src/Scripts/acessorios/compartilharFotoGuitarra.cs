/*
 * Posts a screenshot of the guitar screen to Facebook. On a click with network access and a valid
 * session, it hides the Zoom, Face and TiraFoto buttons and enlarges Logo. When TiraFoto's shrink
 * finishes, VoltaFoto captures the screen to a randomly numbered PNG, and PostaFoto waits for that
 * file, uploads it and restores the buttons. controle blocks repeat clicks while this runs.
 * Without a session a connect prompt opens, and without a network an error prompt does.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class compartilharFotoGuitarra : MonoBehaviour {
	
	/// <summary>
	/// Random file number shared by VoltaFoto and PostaFoto.
	/// </summary>
	private int nome;

	/// <summary>
	/// 0 while idle and 1 from the click until the buttons come back.
	/// </summary>
	private int controle;

	private carregaXML xmlScript;

	
	// Use this for initialization
	void Start () {
		
		
	}
	
	void OnClick () {
						// With no network, the error prompt replaces any Facebook attempt.
						if(iPhoneSettings.internetReachability != iPhoneNetworkReachability.NotReachable){

				         if( FacebookCombo.isSessionValid() ) {

									
					if(controle == 0){
									
							
						iTween.ScaleTo(GameObject.Find("Logo"),iTween.Hash("scale",new Vector3(213f,186f,1.0f),"time",0.5f));
						iTween.ScaleTo(GameObject.Find("Zoom"),iTween.Hash("scale",new Vector3(0f,0f,0f),"time",0.3f));
						iTween.ScaleTo(GameObject.Find("Face"),iTween.Hash("scale",new Vector3(0f,0f,0f),"time",0.3f));
						// VoltaFoto runs when this 0.3 s shrink ends, so the hidden buttons stay
						// out of the shot.
						iTween.ScaleTo(GameObject.Find("TiraFoto"),iTween.Hash("scale",new Vector3(0f,0f,0f),"time",0.3f,"oncomplete","VoltaFoto","oncompletetarget",this.gameObject));
						
						controle = 1;
					}

				 }else{


									AbrePrompt();

						    }
			
			}
			else{
				
					StartCoroutine("AbrePromptErro");
				
			}

	}
	
	
	void VoltaFoto(){
		
			// The upper bound is exclusive, giving 0 to 89999.
			nome = Random.Range(0,90000);

			// Deleting any old file of the same name keeps PostaFoto's existence check from
			// matching a stale image.
			System.IO.File.Delete(Application.persistentDataPath + "/" + nome + ".png");
			// PostaFoto expects the capture under persistentDataPath with this name.
			Application.CaptureScreenshot(nome + ".png");
			StartCoroutine("PostaFoto");
	}
	
	// a foto fica pronta depois que o quadro é desenhado: posta no Facebook e devolve os botoes
	IEnumerator PostaFoto(){
		
			string foto = Application.persistentDataPath + "/" + nome + ".png";
			while(!System.IO.File.Exists(foto)) yield return null;
			
			// Uploads with an empty caption; the upload result goes to completionHandler.
			Prime31.Facebook.instance.postImage(System.IO.File.ReadAllBytes(foto), "", completionHandler);
			// The buttons are restored as soon as the upload starts, without waiting for it to
			// finish.
			imagePickerChoseImageEvent(foto);
	}
	
	/// <summary>
	/// Reverses the click's tweens and resets controle so another photo can be taken.
	/// </summary>
	void imagePickerChoseImageEvent(string foto){
		
		

    if(GameObject.Find("ObjCarregaXML")){

					GameObject objetoLingua = GameObject.Find("ObjCarregaXML");

					xmlScript = objetoLingua.GetComponent<carregaXML>();

			}

			iTween.ScaleTo(GameObject.Find("Logo"),iTween.Hash("scale",new Vector3(0f,0f,0f),"time",0.3f));
			iTween.ScaleTo(GameObject.Find("Zoom"),iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.5f));
			iTween.ScaleTo(GameObject.Find("TiraFoto"),iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.5f));
			iTween.ScaleTo(GameObject.Find("Face"),iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.5f));
			
			controle = 0;
		
		
		
		
	}
	

	
	void completionHandler( string error, object result ){}


		void AbrePrompt(){
						

						if(GameObject.Find("PromptPadrao")){

										 DestroyImmediate (GameObject.Find("PromptPadrao"));
									

						}


						GameObject promptPadrao = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
	
						
						promptPadrao.name = "PromptPadrao";
						promptPadrao.transform.parent = GameObject.Find("Camera").transform;
						
						promptPadrao.transform.localPosition = new Vector3 (0, 0, -300);
						promptPadrao.transform.localScale = new Vector3 (1, 1, 1);
	
						carregaPrompt();
						
						
						GameObject.Find("PromptBox").transform.localScale = new Vector3(0,0,0);
						iTween.ScaleTo( GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", "easeOutBack" ) );
																								
																								
																

	}
	
		void carregaPrompt(){
	
										GameObject tempObj = Resources.Load("UI/ConectaFacebook") as GameObject;
								    GameObject telaAtiva = Instantiate(tempObj) as GameObject;
					
								telaAtiva.transform.parent = GameObject.Find("PromptBox").transform;
								
								telaAtiva.name = "ConectaFacebook";
								
								telaAtiva.transform.localPosition = new Vector3 (0, 0, 0);
								telaAtiva.transform.localScale = new Vector3 (1, 1, 1);
		
	
		}
		
	/// <summary>
	/// Destroy is deferred, so the 0.5 s wait lets the old prompt and its PromptBox go before the
	/// new box is looked up by name; with no old prompt there is no wait.
	/// </summary>
	IEnumerator AbrePromptErro(){
		

			if(GameObject.Find("PromptPadrao")){

					Destroy (GameObject.Find("PromptPadrao"));
					yield return new WaitForSeconds (0.5f);

			}

			GameObject prompt = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;

			prompt.name = "PromptPadrao";
			prompt.transform.parent = GameObject.Find("Camera").transform;
			prompt.transform.localPosition = new Vector3 (0, 0, -300);
			prompt.transform.localScale = new Vector3 (1, 1, 1);

			carregaPromptErro();
			
			
			GameObject.Find("PromptBox").transform.localScale = new Vector3(0,0,0);
			iTween.ScaleTo( GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", "easeOutBack" ) );


	}

	/// <summary>
	/// Fills PromptBox with the ErroFacebook screen at its origin and unit scale.
	/// </summary>
	void carregaPromptErro(){


			GameObject tempObj = Resources.Load("UI/ErroFacebook") as GameObject;
		    GameObject telaAtiva = Instantiate(tempObj) as GameObject;
			
			telaAtiva.transform.parent = GameObject.Find("PromptBox").transform;
			
			telaAtiva.name = "ErroFacebook";
			
			telaAtiva.transform.localPosition = new Vector3 (0, 0, 0);
			telaAtiva.transform.localScale = new Vector3 (1, 1, 1);


	}

}

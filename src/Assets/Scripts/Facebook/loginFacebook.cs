/*
 * Drives the Facebook connect button through the plugin's session events. A click named Cancel
 * closes the prompt. Any other click needs a network: it logs in with the email read permission if
 * there is no valid session, or logs out on the options screen. On the first login, with no stored
 * IdFace, it asks for publish permissions and requests the "me" profile. minhasInfos stores the
 * name and id, shows the connected prompt and posts an image. Login or reauthorization failures
 * clear IdFace and open the error prompt instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Prime31;

public class loginFacebook : MonoBehaviour {
	
	// carrega personagens (cena personagem)
 	private carregaXML xmlScript;
	
	/// <summary>
	/// Starts at 1 and is set to 0 after each successful profile result, so the connected prompt
	/// and image post happen once unless reauthorizationFailedEvent sets it back to 1.
	/// </summary>
	int travaFace = 1;
	int controleFace = 1;

	/// <summary>
	/// Paired with OnDisable. sessionOpenedEvent and reauthorizationSucceededEvent also remove
	/// themselves after they first fire.
	/// </summary>
	void OnEnable() {
		FacebookManager.reauthorizationFailedEvent += reauthorizationFailedEvent;
		FacebookManager.reauthorizationSucceededEvent += reauthorizationSucceededEvent;
		FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
		FacebookManager.loginFailedEvent += loginFailedEvent;
	}


	void OnDisable() {
		FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
		FacebookManager.loginFailedEvent -= loginFailedEvent;
		FacebookManager.reauthorizationFailedEvent -= reauthorizationFailedEvent;
		FacebookManager.reauthorizationSucceededEvent -= reauthorizationSucceededEvent;
	}
	
	/// <summary>
	/// Callback for postImage; both the error and the result are ignored.
	/// </summary>
	void completionHandler(string error, object result) {
	}
	
	void OnClick(){

		// The GameObject's name picks the role. Cancel shrinks PromptBox and then FechaPrompt on
		// this object destroys the prompt.
		if(this.name == "Cancel"){
		
			iTween.ScaleTo (GameObject.Find("PromptBox"), iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 0.5, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", this.gameObject));
		
		}else{
			
			// fecha prompt anterior
			if(GameObject.Find("PromptPadrao")){
				// Removed at once so the prompt built later by AbrePromptErro does not find the
				// old one by name.
				DestroyImmediate(GameObject.Find("PromptPadrao"));	
			}
			
			// se tiver net
			if(Application.internetReachability != NetworkReachability.NotReachable){
				
				bool sessaoValida = FacebookCombo.isSessionValid ();
				
				if (sessaoValida == false) {
					
					Debug.Log ("CONECTA FACEBOOK BOTAO -------------------------");
					
					string[] permissions = { "email" };
    				// The outcome comes back through sessionOpenedEvent or loginFailedEvent.
    				FacebookCombo.loginWithReadPermissions(permissions);
				}else{
					
					if(GameObject.Find("FaceOpcoes")){
						
						// Logout happens only when FaceOpcoes is in the scene. Removing before
						// adding leaves exactly one sessionOpenedEvent subscription for the next
						// login, because that handler unsubscribes itself.
						FacebookCombo.logout ();
						FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
						FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
						
						// limpar o playerpref de id
						PlayerPrefs.DeleteKey("IdFace");
						
						GameObject.Find("TextoFace").GetComponent<carregaTexto>().TextoDinamico("opcoes6");
					}
				}
				
			// sem net
			}else{
				
				// Started by name as a coroutine because it may wait half a second for the old
				// prompt to go.
				StartCoroutine("AbrePromptErro");
			}
			
		}
	}
	
	void sessionOpenedEvent() {
	
		Debug.Log ("AUTORIZA INICIAL -------------------------");
		
		//verifica se é a primeira vez que loga
		if(!PlayerPrefs.HasKey("IdFace") || PlayerPrefs.GetString("IdFace") == string.Empty){
			
			string[] publishPermissions = { "publish_actions","user_games_activity" };
		    // The result arrives through the reauthorization events subscribed in OnEnable.
		    FacebookCombo.reauthorizeWithPublishPermissions(publishPermissions, Prime31.FacebookSessionDefaultAudience.Everyone ); 
			
			string onlyGetNewAccessToken = FacebookCombo.getAccessToken();
			 
			List<object> onlyGetCurrentPermissions = FacebookCombo.getSessionPermissions();
	         
	        // Requests the user's profile; minhasInfos receives it.
	        Prime31.Facebook.instance.graphRequest( "me", minhasInfos );
			
			if(GameObject.Find("FaceOpcoes")){
				GameObject.Find("TextoFace").GetComponent<carregaTexto>().TextoDinamico("opcoes5");
			}
			
		}
	
		
		// Runs after either branch, so later session openings reach this handler only if the
		// logout branch subscribes it again.
		FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;

	}
	
	void loginFailedEvent( P31Error error ){

		// Clearing the id makes the next session count as a first login.
		PlayerPrefs.DeleteKey("IdFace");

		StartCoroutine("AbrePromptErro");
	}

	
	void reauthorizationSucceededEvent() {
		
		Debug.Log ("REAUTORIZA -------------------------");
		
		
		// The body runs only while isSessionValid returns false.
		if (!FacebookCombo.isSessionValid ()) {
			
			//verifica se é a primeira vez que loga
			if(!PlayerPrefs.HasKey("IdFace") || PlayerPrefs.GetString("IdFace") == string.Empty){
				
				string[] publishPermissions = { "publish_actions","user_games_activity" };
			    FacebookCombo.reauthorizeWithPublishPermissions(publishPermissions, Prime31.FacebookSessionDefaultAudience.Everyone ); 
				
				string onlyGetNewAccessToken = FacebookCombo.getAccessToken();
				 
				List<object> onlyGetCurrentPermissions = FacebookCombo.getSessionPermissions();
		         
		        Prime31.Facebook.instance.graphRequest( "me", minhasInfos );
				
				if(GameObject.Find("FaceOpcoes")){
					GameObject.Find("TextoFace").GetComponent<carregaTexto>().TextoDinamico("opcoes5");
				}
				
			}
			
		}
		
		FacebookManager.reauthorizationSucceededEvent -= reauthorizationSucceededEvent;
	}
	
	
	void reauthorizationFailedEvent( P31Error error ) {
		
		// Re-arms the one-time connected prompt and image post in minhasInfos.
		travaFace = 1;
		
		PlayerPrefs.DeleteKey("IdFace");
		
		StartCoroutine("AbrePromptErro");
	}

	void minhasInfos( string erro, object resultado) {
		
		// On an error or a null result nothing is stored and travaFace keeps its value.
		if(erro != null || resultado == null){
			return;
		}
		
		// Reads the profile's name and id fields into PlayerPrefs; IdFace is what later marks the
		// user as already connected.
		IDictionary dict = (IDictionary)resultado;
				
		PlayerPrefs.SetString("NomeFace",dict["name"].ToString());
		PlayerPrefs.SetString("IdFace",dict["id"].ToString());
		
		if(travaFace == 1){
		
			AbrePrompt();
			
			// The image is posted only when an ObjCarregaXML object exists in the scene.
			if(GameObject.Find("ObjCarregaXML")){
				
				xmlScript = GameObject.Find("ObjCarregaXML").GetComponent<carregaXML>(); 
				
				// The TextAsset's raw bytes are posted as the image, with an empty caption.
				TextAsset txt = Resources.Load("UI/foto10") as TextAsset; 
						
				byte[] myTextureBytes = txt.bytes;
				
				Prime31.Facebook.instance.postImage(myTextureBytes, "", completionHandler);
				
			}
			
		}
		
		// impede de rodar mais de uma vez
		travaFace = 0;
		
		
	}
	
	/// <summary>
	/// Replaces any PromptPadrao with a new one under Camera and fills it with ConectadoFacebook.
	/// PromptBox is then grown from 0 to full size over 0.5 s. carregaPrompt must run after
	/// instantiation, because PromptBox only exists inside the new prefab.
	/// </summary>
	void AbrePrompt(){
		
		// fecha prompt anterior
		if(GameObject.Find("PromptPadrao")){
			DestroyImmediate(GameObject.Find("PromptPadrao"));	
		}
		
		GameObject promptPadrao = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
		
		promptPadrao.name = "PromptPadrao";
	
		promptPadrao.transform.parent = GameObject.Find("Camera").transform; // significa que it's like in the inspector here for the parent GameObject
	
		promptPadrao.transform.localPosition = new Vector3(0,0,-880); // absolutely no science, just use trial and error to make sure it's positioned right for your parent GameObject and camera
        promptPadrao.transform.localScale = new Vector3(1,1,1);
		
		carregaPrompt();
		
		// Para animação grow efeito pulo de caixa ------------------------------------------------------
			
		GameObject.Find ("PromptBox").transform.localScale = new Vector3 (0, 0, 0);
		iTween.ScaleTo (GameObject.Find("PromptBox"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.5, "easetype", "easeOutBack"));
		
	}
	
	/// <summary>
	/// The child sits 150 units along z inside PromptBox at unit scale.
	/// </summary>
	void carregaPrompt(){
		GameObject prefab = Resources.Load("UI/ConectadoFacebook") as GameObject;
        GameObject filho = Instantiate(prefab) as GameObject;
        filho.transform.parent = GameObject.Find("PromptBox").transform;
        filho.name = "ConectadoFacebook";
        filho.transform.localPosition = new Vector3(0, 0, 150);
        filho.transform.localScale = new Vector3(1, 1, 1);
	}
	
	IEnumerator AbrePromptErro(){
		
		//carregar prompt
	
		// fecha prompt anterior
		if(GameObject.Find("PromptPadrao")){
			Destroy(GameObject.Find("PromptPadrao"));	
			// Destroy takes effect only at the end of the frame, so without this wait the old
			// PromptPadrao and its PromptBox could still be found by name below.
			yield return new WaitForSeconds(0.5f);
		}
		
		GameObject promptPadrao = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
		
		promptPadrao.name = "PromptPadrao";
	
		promptPadrao.transform.parent = GameObject.Find("Camera").transform; // significa que it's like in the inspector here for the parent GameObject
	
		promptPadrao.transform.localPosition = new Vector3(0,0,-880); // absolutely no science, just use trial and error to make sure it's positioned right for your parent GameObject and camera
        promptPadrao.transform.localScale = new Vector3(1,1,1);
		
		carregaPromptErro();
		
		// Para animação grow efeito pulo de caixa ------------------------------------------------------
			
		GameObject.Find ("PromptBox").transform.localScale = new Vector3 (0, 0, 0);
		iTween.ScaleTo (GameObject.Find("PromptBox"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.5, "easetype", "easeOutBack"));
		
	}

	/// <summary>
	/// Same placement as carregaPrompt, but with the ErroFacebook content.
	/// </summary>
	void carregaPromptErro(){
		GameObject prefab = Resources.Load("UI/ErroFacebook") as GameObject;
		GameObject filho = Instantiate(prefab) as GameObject;
        filho.transform.parent = GameObject.Find("PromptBox").transform;
        filho.name = "ErroFacebook";
        filho.transform.localPosition = new Vector3(0, 0, 150);
        filho.transform.localScale = new Vector3(1, 1, 1);
	}
	
	/// <summary>
	/// Called by iTween's oncomplete once PromptBox has shrunk to zero.
	/// </summary>
	void FechaPrompt(){
		
		DestroyImmediate (GameObject.Find ("PromptPadrao"));
		Resources.UnloadUnusedAssets ();
	}


}

/*
 * Works the same way as the bassist invite, but for the drummer slot. A click stores the chosen
 * musician on the camera's carregaMusicos, then sends an app request with the facebook6 text or
 * opens the connect prompt. On dialog completion it parses the first recipient id from the URL,
 * loads the friend's picture, moves the slot to FACEBOOK under the bateristas keys, adds 20
 * drummer points and requests the friend's profile. enviou shows the first name and, on a first
 * switch, locks the drummer entries up to the one previously in use. objeto and jaEhFace carry
 * state from the click and the dialog to that callback.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class bateristaFacebook : MonoBehaviour {
		
	/// <summary>
	/// Read from this button's object on each click.
	/// </summary>
	private variaveisMusicos componente;
	/// <summary>
	/// Assigned in OnClick; enviou reads its tipoMusico, so the name callback depends on an earlier
	/// click here.
	/// </summary>
	private carregaMusicos objeto;
	
	/// <summary>
	/// Stays null on a first click if the language XML object is absent.
	/// </summary>
	private string mensagem;

	/// <summary>
	/// 1 means the drummer slot was already a Facebook friend, so enviou does not lock entries
	/// again.
	/// </summary>
	private int jaEhFace;
	
	public somaPontos objPontos;
	
	void OnEnable()
    {
        // Hooked only while enabled, because the static event would otherwise reach an inactive
        // component.
        FacebookManager.dialogCompletedWithUrlEvent += dialogCompletedWithUrlEvent;
    }


    void OnDisable()
    {
        // Remove all the event handlers
        FacebookManager.dialogCompletedWithUrlEvent -= dialogCompletedWithUrlEvent;
    }
	
	void OnClick(){
		
			componente = GetComponent<variaveisMusicos>();
			objeto = GameObject.Find("Main Camera").GetComponent<carregaMusicos>();
			objPontos = GameObject.Find ("ObjPontos").GetComponent<somaPontos>();

		
			objeto.tipoMusico = componente.tipoMusico;
			
			objeto.musico = componente.nome;
			
			objeto.tipoMoeda = "CompraDinheiro";

			if(GameObject.Find("ObjCarregaXML")){
				
				GameObject objetoLingua = GameObject.Find("ObjCarregaXML");
				
				carregaXML xmlScript = objetoLingua.GetComponent<carregaXML>();
				
				// Reads the facebook6 string from the rockLife/telas section of the loaded XML.
				mensagem = xmlScript.xmldoc.SelectSingleNode("rockLife/telas/string[@id='facebook6']/text").InnerText;
				
			}

			var parameters = new Dictionary<string,string>();
			parameters.Add("message",mensagem);

					      // With a session, the apprequests dialog reports back through the
					      // completion event; without one, the user is asked to connect.
					      if( FacebookCombo.isSessionValid() ) {
					          FacebookCombo.showDialog( "apprequests", parameters );
					        }else{


									AbrePrompt();

						    	}
		
	}
	
	/// <summary>
	/// Every enabled listener receives the completion URL; bateristasNomeFace being present is what
	/// marks the drummer screen as the one to react.
	/// </summary>
	void dialogCompletedWithUrlEvent( string dados ){
			
											
										   bool habilitado = FacebookCombo.isSessionValid();
										

		        					if(habilitado &&  GameObject.Find("bateristasNomeFace")){

											// Index 1 after splitting on the encoded to[0]= is the
											// first recipient and whatever follows; for example,
											// to%5B0%5D=77&to%5B1%5D=88 leaves 77&to%5B1%5D=88.
											string[] destinatario = dados.Split(new string[]{"to%5B0%5D="}, System.StringSplitOptions.None);

											// Without a recipient the handler stops before
											// touching prefs or points.
											if(destinatario.Length < 2){
												return;
											}

											string destinatarioDefinitivo = destinatario[1].ToString().Trim();


											// Keeps only the first id: 77&to%5B1%5D=88 becomes 77.
											if(destinatarioDefinitivo.Contains("&to%5B1%5D")){

												string[] destinatario2 = destinatario[1].ToString().Trim().Split (new string[] {"&to%5B1%5D="}, System.StringSplitOptions.None);

												destinatarioDefinitivo = destinatario2[0].ToString().Trim();

											}

											if(destinatarioDefinitivo.Contains("to%5B1%5D")){

												string[] destinatario2 = destinatario[1].ToString().Trim().Split (new string[] {"to%5B1%5D="}, System.StringSplitOptions.None);

												destinatarioDefinitivo = destinatario2[0].ToString().Trim();

											}

											// Drops a following request parameter: 77&request=5
											// becomes 77.
											if(destinatarioDefinitivo.Contains("&request")){

													string[] destinatario2 = destinatario[1].ToString().Trim().Split (new string[] {"&request="}, System.StringSplitOptions.None);

													
													destinatarioDefinitivo = destinatario2[0].ToString().Trim();
											}
				
											
											
											// The drummer picture fills bateristasFace when the
											// download finishes, which may be after the steps
											// below.
											StartCoroutine( Facebook.instance.fetchImageAtUrl( "https://graph.facebook.com/v2.0/" + destinatarioDefinitivo + "/picture?width=164&height=164", ( tex ) =>
											{


												GameObject.Find("bateristasFace").GetComponent<UITexture>().material.mainTexture=tex;
											} ) );


											// The current drummer goes into bateristasJogo before
											// the slot becomes FACEBOOK, giving enviou the id to
											// lock up to.
											if(PlayerPrefs.GetString("bateristasEmUso") != "FACEBOOK"){
																			

																				PlayerPrefs.SetString("bateristasJogo",PlayerPrefs.GetString("bateristasEmUso"));


											}
											else{
												
												jaEhFace = 1;
												
											}
											
												PlayerPrefs.SetString("bateristasEmUso","FACEBOOK");

												
												
												PlayerPrefs.SetString("bateristasFacebook",destinatarioDefinitivo);
												
												// Profile lookup; enviou handles the answer.
												Facebook.instance.graphRequest( destinatarioDefinitivo, HTTPVerb.GET, enviou );

												// Twenty drummer points per completed invite,
												// whether or not the slot was already a friend.
												objPontos.pontosBaterista = objPontos.pontosBaterista + 20;
												objPontos.AtualizaPontos();
												

				         }

							

	}
	
	/// <summary>
	/// Does nothing on an error or an unexpected result type.
	/// </summary>
	void enviou(string error, object result ){
		
				Dictionary<string, object> dic = result as Dictionary<string, object>;
				if(error != null || dic == null){
					return;
				}
				string first_name = dic["first_name"] as string;

												

											PlayerPrefs.SetString("bateristasNome",first_name);

											if(GameObject.Find("bateristasNomeFace")){

													GameObject.Find("bateristasNomeFace").GetComponent<UILabel>().text = first_name;
													GameObject.Find("bateristasConvidar").GetComponent<UILabel>().text = string.Empty;
											
																// Skipped when the slot already held a friend.
																// Otherwise it clears every Marcado marker and locks
																// the entries up to the saved drummer.
																if(jaEhFace != 1){

																		foreach(GameObject marca in GameObject.FindGameObjectsWithTag("Marcas")){
																				
																					if(marca.name == "Marcado"){
																					
																								marca.GetComponent<UISprite>().color = new Color(1f,1f,1f,0f);
																					}
																				

																		}
																		// For example, an id of 2 disables the objects named
																		// tipoMusico+1 and tipoMusico+2.
																		int valor = GameObject.Find(PlayerPrefs.GetString("bateristasJogo")).GetComponent<variaveisMusicos>().id;

																		
																		for(int i=1;i<=valor;i++){
																				
																						
																						// No clicks on a locked entry; its children are then
																						// greyed, the coin hidden and the price blanked.
																						GameObject.Find(objeto.tipoMusico+i).collider.enabled = false;
																						
																						
																						foreach (Transform child in GameObject.Find(objeto.tipoMusico+i).transform){
																								
								  												if(child.name == "Background"){
																									

																										
																										child.GetComponent<UISprite>().color = new Color(0.6f,0.6f,0.6f,1f);
																								}
																								
																								if(child.name == "Moeda"){
																									
																										child.GetComponent<UISprite>().color = new Color(1f,1f,1f,0f);
																								}
																								
																								if(child.name == "Valor"){
																									
																										child.GetComponent<UILabel>().text = string.Empty;
																								}
	
																						}
																																
																				
																		}


																}


											}
		
		
		
	}


	/// <summary>
	/// Builds a fresh PromptPadrao under Camera with the ConectaFacebook screen and animates its
	/// PromptBox open.
	/// </summary>
	void AbrePrompt(){
						

						if(GameObject.Find("PromptPadrao")){

										 // Immediate destruction matters because a deferred
										 // Destroy would leave the old PromptBox for the Find
										 // calls that follow.
										 DestroyImmediate (GameObject.Find("PromptPadrao"));
									

						}


						GameObject promptPadrao = Instantiate(Resources.Load("UI/PromptPadrao")) as GameObject;
	
						
						promptPadrao.name = "PromptPadrao";
						promptPadrao.transform.parent = GameObject.Find("Camera").transform;

						promptPadrao.transform.localPosition = new Vector3 (0, 0, -300);
						promptPadrao.transform.localScale = new Vector3 (1, 1, 1);
	
						// Needs the new prompt's PromptBox to exist, so it comes after
						// instantiation.
						carregaPrompt();
						
						
						// The box starts invisible at zero scale and eases out to full size in 0.5
						// s.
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


}

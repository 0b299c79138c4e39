/*
 * Handles the Android back key. One instance is kept across scenes. Escape, outside the Loading
 * scene, either closes the named prompt or acts on the current screen by quitting or starting a
 * load.
 */
using UnityEngine;

/* 
 * 
 * PARA USAR ESSE BOTAO ANDROID CONFUGURE 'qualTELA'
 * 
 */

public class botaoVoltaAndroid : MonoBehaviour {
	
	public string qualTela;
	
	public bool ehPrompt;
	public string qualPrompt;
	
	private static botaoVoltaAndroid instance;
	
	private botaoVoltaAndroid() {}
	
	public static botaoVoltaAndroid Instance
	{
	   get 
	   {
	      if (instance == null)
	      {
	         instance = (botaoVoltaAndroid) FindObjectOfType(typeof(botaoVoltaAndroid));
	      }
		  
	      return instance;
	   }
	}
   
	/// <summary>
	/// The first instance to wake is stored and persists; later copies destroy their own
	/// GameObject.
	/// </summary>
	void Awake() 
	{
		DontDestroyOnLoad(this); 

		if (instance == null){ 
			instance = this;
		}else{ 
			Destroy (gameObject);
		}
	}
	
	void Update () {
      
        if(Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevelName != "Loading")
        {
				if(ehPrompt == false){
					
					switch(qualTela){
						
						case "Inicio": Application.Quit(); break;
						
						case "Abertura": Application.Quit(); break;
						
						case "Personagem": Application.Quit(); break;
		
						case "TelaPrincipal":
							GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "TelaPrincipal";
						break;
						
					}
					
					// Any non-empty screen name, not only TelaPrincipal, starts carregaLoading
					// with whatever qualFase telaLoading already holds.
					if(qualTela != string.Empty){
						GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");
					}
				}else{
				
					if(GameObject.Find(qualPrompt)){
						DestroyImmediate(GameObject.Find(qualPrompt));	
						
					}
					
					if(GameObject.Find("PlanoControle")){
						GameObject.Find("PlanoControle").collider.enabled = false;
					}
					
					
					// Clearing the flag makes the next Escape act on the screen again.
					ehPrompt = false;
				}
        }
     	
	}
	
	
}

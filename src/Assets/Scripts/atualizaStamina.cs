/*
 * Every 0.6 seconds, recomputes stamina from the full-refill time stored in estaminaTempo. It then
 * tints sprites Stamina1 to Stamina10: full points white and empty ones grey. Below 10 the stored
 * value is recalculated, and at 10 or more it is left alone.
 */
using UnityEngine;
using System.Collections;
using System;

public class atualizaStamina : MonoBehaviour {

	public int totalStamina;
	
	int i;
	
	private DateTime agora;						
	private DateTime tempo;						
	private float diferenca;

	void Start(){
		
		StartCoroutine(VerificaStamina());
		
	}
	
	IEnumerator VerificaStamina () {
		
		while (true){
			
		
			totalStamina = PlayerPrefs.GetInt("estamina");
			
			//controle tempo da stamina
			if(PlayerPrefs.GetInt("estamina") < 10){
				
				agora = DateTime.Now;
						
				tempo = DateTime.ParseExact(PlayerPrefs.GetString("estaminaTempo"), "dd/MM/yyyy-HH:mm:ss", null, System.Globalization.DateTimeStyles.None);
				
				// Whole minutes left until estaminaTempo, rounded up. One point returns every 7
				// minutes, so 20 minutes left gives 10 - ceil(20/7) = 7, and a time already past
				// gives 10.
				diferenca = Mathf.Ceil((float) tempo.Subtract(agora).TotalMinutes);
				
				if(diferenca >= 0){
					
					PlayerPrefs.SetInt("estamina",(int) (10 - Mathf.Ceil(diferenca / 7)));	
					
				}else{
					
					PlayerPrefs.SetInt("estamina", 10);		
					
				}
				
			}
			
			
			totalStamina = PlayerPrefs.GetInt("estamina");
			
			if(GameObject.Find("Stamina1")){
				
				for(i=0;i<10;i++){
					
					if(i < totalStamina){
						
						GameObject.Find("Stamina" + (i+1)).GetComponent<UISprite>().color = new Color(1f,1f,1f, 1f);
					
					}else{
						
						GameObject.Find("Stamina" + (i+1)).GetComponent<UISprite>().color = new Color(0.5f,0.5f,0.5f, 1f);
					
					}
				}
			}
			
			yield return new WaitForSeconds(0.6f);
			
		}
		
	}
}

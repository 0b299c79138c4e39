/*
 * Removes the banner ad and sends the loading screen to a shop chosen by derrotasFases: 1
 * LojaUpgrades, 2 LojaInstrumentos, 3 LojaMusicos, and any other value LojaUpgrades.
 */
using UnityEngine;

public class precisaUpgrade : MonoBehaviour {
	
	public somaPontos pontos;
	
	void OnClick () {
		
		Heyzap.HZBannerAd.Destroy();
		
		pontos = GameObject.Find ("ObjPontos").GetComponent<somaPontos>();
		if(pontos.derrotasFases == 1){
			GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "LojaUpgrades";
		}else if(pontos.derrotasFases == 2){
			GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "LojaInstrumentos";
		}else if(pontos.derrotasFases == 3){
			GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "LojaMusicos";
		}else{
			GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "LojaUpgrades";
		}
		// qualFase is set first because carregaLoading runs on the telaLoading component and uses
		// that value.
		GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine ("carregaLoading");
	}
}

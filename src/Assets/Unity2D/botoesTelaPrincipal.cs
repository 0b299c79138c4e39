/*
 * Main-screen buttons. A click records the object's name, chooses the target scene for telaLoading
 * from that name, advances the tutorial at certain steps, then starts telaLoading's carregaLoading
 * coroutine.
 */
using UnityEngine;

public class botoesTelaPrincipal : MonoBehaviour
{

		/// <summary>
		/// Copy of the clicked object's name, set in OnClick just before Carrega reads it.
		/// </summary>
		private string nome;

		void OnClick ()
		{
				nome = name;
				Carrega ();

		}

		void Carrega ()
		{
			
				switch (nome) {
				case  "Balao":
						// Tutorial step 12 becomes 13 when the player enters any of the four shops
						// that check it; step 5 becomes 6 only through GoToPlay.
						if (PlayerPrefs.GetInt ("tutorial") == 12) {
								PlayerPrefs.SetInt ("tutorial", 13);
						
						}
						GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().qualFase = "LojaUpgrades";
						break;

				case "Equipe":
						if (PlayerPrefs.GetInt ("tutorial") == 12) {
								PlayerPrefs.SetInt ("tutorial", 13);
						
						}
						// minhaBanda is reset to 0 before the team, musician and instrument shops.
						GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().minhaBanda = 0;
						GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().qualFase = "LojaManagers";
						break;
				
				case "MinhasGuitas":
						GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().qualFase = "MinhaBanda";
						break;
			
				case "Musicos":
						if (PlayerPrefs.GetInt ("tutorial") == 12) {
								PlayerPrefs.SetInt ("tutorial", 13);
						
						}
						GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().minhaBanda = 0;
						GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().qualFase = "LojaMusicos";
						break;

				case  "Instrumentos":
						if (PlayerPrefs.GetInt ("tutorial") == 12) {
								PlayerPrefs.SetInt ("tutorial", 13);
						
						}
						GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().minhaBanda = 0;
						GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().qualFase = "LojaInstrumentos";
						break;

				case "LojaGuitas":
						GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().qualFase = "LojaGuitarras";
						break;
			
				case "GoToPlay":
						if (PlayerPrefs.GetInt ("tutorial") == 5) {
								PlayerPrefs.SetInt ("tutorial", 6);
						
						}
						GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().qualFase = "Tiers";
						break;
				
				case "Stats":
						GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().qualFase = "Stats";
						break;

				case "Opcoes":
						GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().qualFase = "Opcoes";
						break;
				}
				// Runs for every name, including unmatched ones. In that case qualFase keeps
				// whatever value it already had.
				GameObject.Find ("ObjTelaLoading").GetComponent<telaLoading> ().StartCoroutine ("carregaLoading");
		}
}

/*
 * Fills the stats screen labels from PlayerPrefs, from CryptoPlayerPrefs for fans, and from
 * somaPontos' total points. If the player is signed in to Play Games, it requests all-time
 * leaderboard scores and, when they arrive, appends the player's rank with an English ordinal
 * suffix. OnDisable removes the score handler.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Prime31;

public class carregaStats : MonoBehaviour
{
		public somaPontos objPontos;
	
		void Start ()
		{
				// Found by name, so it replaces any value assigned in the inspector.
				objPontos = GameObject.Find ("ObjPontos").GetComponent<somaPontos> ();
				if (PlayGameServices.isSignedIn ()) {
						// The handler is subscribed only when signed in, so the Ranking label is
						// left untouched otherwise.
						PlayGameServices.loadScoresForLeaderboard ("YOUR_LEADERBOARD_ID", GPGLeaderboardTimeScope.AllTime, false, true);
						GPGManager.loadScoresSucceededEvent += loadScoresSucceededEvent;
				}
				GameObject.Find ("TotalGuitars").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("quantidadeGuitarras").ToString ();
				GameObject.Find ("Skill").GetComponent<UILabel> ().text = objPontos.pontosTotais.ToString ();
				GameObject.Find ("Cash").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("dinheiro").ToString ();
				GameObject.Find ("TotalCash").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("statsDinheiro").ToString ();
				GameObject.Find ("Stars").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("estrelas").ToString ();
				GameObject.Find ("TotalStars").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("statsEstrelas").ToString ();
				GameObject.Find ("Fans").GetComponent<UILabel> ().text = CryptoPlayerPrefs.GetInt ("fans", 0).ToString ();
				GameObject.Find ("TotalFans").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("statsFans").ToString ();
				// nivel is stored scaled by 1000. For example, 4750 / 1000 = 4.75, which floors to
				// level 4.
				GameObject.Find ("Level").GetComponent<UILabel> ().text = ((int)Mathf.Floor (PlayerPrefs.GetInt ("nivel") / 1000f)).ToString ();
				GameObject.Find ("GamesWon").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("statsVitorias").ToString ();
				GameObject.Find ("GamesLost").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("statsDerrotas").ToString ();
				GameObject.Find ("MPGamesWon").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("statsVitoriasMP").ToString ();
				GameObject.Find ("MPGamesLost").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("statsDerrotasMP").ToString ();
		}

		private void loadScoresSucceededEvent (System.Collections.Generic.List<GPGScore> scores)
		{
				foreach (GPGScore score in scores) {
						// Only the entry whose playerId matches the saved idGC is used; if none
						// match, the label stays as it was.
						if (score.playerId == PlayerPrefs.GetString ("idGC")) {
								// Rank 1, 21 and 101 get "st", but 11 and 111 get "th" because
								// rank % 100 is 11. In the same way 12 gets "th" and 22 gets "nd",
								// while 13 gets "th" and 23 gets "rd".
								if (score.rank % 10 == 1 && score.rank % 100 != 11) {
										// Appends to the label's existing text instead of
										// replacing it.
										GameObject.Find ("Ranking").GetComponent<UILabel> ().text = GameObject.Find ("Ranking").GetComponent<UILabel> ().text + score.rank + "st";
								} else if (score.rank % 10 == 2 && score.rank % 100 != 12) {
										GameObject.Find ("Ranking").GetComponent<UILabel> ().text = GameObject.Find ("Ranking").GetComponent<UILabel> ().text + score.rank + "nd";
								} else if (score.rank % 10 == 3 && score.rank % 100 != 13) {
										GameObject.Find ("Ranking").GetComponent<UILabel> ().text = GameObject.Find ("Ranking").GetComponent<UILabel> ().text + score.rank + "rd";
								} else {
										GameObject.Find ("Ranking").GetComponent<UILabel> ().text = GameObject.Find ("Ranking").GetComponent<UILabel> ().text + score.rank + "th";
								}
						}
				}
		}

		void OnDisable ()
		{
				GPGManager.loadScoresSucceededEvent -= loadScoresSucceededEvent;
		}
}

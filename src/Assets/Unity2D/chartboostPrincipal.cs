/*
 * Prefetches a Heyzap incentivized ad and sets half volume when saved sound is on.
 */
using UnityEngine;

public class chartboostPrincipal : MonoBehaviour
{

		void Start ()
		{
				Heyzap.HZIncentivizedAd.fetch ();
				if (PlayerPrefs.GetInt ("volume") == 1) {
						AudioListener.volume = .5f;
				}
				
		}
}

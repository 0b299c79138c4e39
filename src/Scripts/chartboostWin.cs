/*
 * Fetches an incentivized Heyzap ad when this object starts.
 */
using UnityEngine;


public class chartboostWin : MonoBehaviour
{
	void Start()
	{
		Heyzap.HZIncentivizedAd.fetch();
	}
	
}

/*
 * Fetches an incentivized Heyzap ad when this object starts.
 */
using UnityEngine;


public class chartboostLose : MonoBehaviour
{
	void Start()
	{
		Heyzap.HZIncentivizedAd.fetch();
		
	}
	
	
}

/*
 * Clicking this object opens the Play Games achievements screen.
 */
using UnityEngine;
using Prime31;

public class abreAchievesAndroid : MonoBehaviour
{
	void OnClick ()
	{
		PlayGameServices.showAchievements ();
	}
}

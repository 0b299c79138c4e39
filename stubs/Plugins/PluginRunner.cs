// Plain stand-in helper for the Prime31 and Heyzap stand-ins: the native plug-ins answer on a later frame,
// so their answers are queued here and delivered in the next Update of a hidden object kept across scenes.
// PluginStandIns.Reset() (for tests, next to Host.Reset()) puts every stand-in back to a fresh install.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class PluginRunner : MonoBehaviour
{
	static PluginRunner current;
	List<Action> queue = new List<Action>();

	static PluginRunner Instance
	{
		get
		{
			if (current == null)
			{
				GameObject go = new GameObject("prime[31]");
				DontDestroyOnLoad(go);
				current = go.AddComponent<PluginRunner>();
			}
			return current;
		}
	}

	internal static void Later (Action action) { Instance.queue.Add(action); }

	internal static void Run (IEnumerator routine) { Instance.StartCoroutine(routine); }

	void Update ()
	{
		List<Action> now = queue;
		queue = new List<Action>();
		foreach (Action action in now)
			try { action(); }
			catch (Exception e) { Debug.LogException(e); }
	}
}

public static class PluginStandIns
{
	// a fresh install: no purchases, no sessions, no sign-in, no rooms, no ads, nothing recorded, no event handlers left
	public static void Reset ()
	{
		Prime31.IAP.testReset();
		Prime31.FacebookCombo.testReset();
		Prime31.Facebook.testReset();
		Prime31.FacebookManager.testReset();
		Prime31.PlayGameServices.testReset();
		Prime31.GPGManager.testReset();
		Prime31.GPGMultiplayer.testReset();
		Prime31.GPGMultiplayerManager.testReset();
		EtceteraAndroid.testReset();
		Heyzap.HZInterstitialAd.testReset();
		Heyzap.HZIncentivizedAd.testReset();
	}
}

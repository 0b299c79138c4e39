// Replacement for CryptoPlayerPrefs (the encrypted-PlayerPrefs plug-in): a small working copy that keeps
// the values in PlayerPrefs under the same key, without the encryption.
using UnityEngine;

public static class CryptoPlayerPrefs
{
	public static int GetInt (string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetInt (string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}
}

using UnityEngine;
 
[System.Serializable]
public class Note
{
	/// <summary>
	/// Measured in beats, since SongData compares it with GetLengthInBeats.
	/// </summary>
	public float Time;
	public int StringIndex;
	public float Length; // Length of the hold note. Note is normal if the length is zero
}

/*
 * Converts between seconds and beats at a tempo, e.g. 30 s at 120 bpm is 60 beats.
 */
using UnityEngine;
 
public static class MyMath
{
	public static float SecondsToBeats(float seconds, float bpm)
	{
		return seconds * bpm / 60;
	}
 
	public static float BeatsToSeconds(float beats, float bpm)
	{
		return beats * 60 / bpm;
	}
}

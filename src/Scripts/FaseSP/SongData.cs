using UnityEngine;
using System.Collections.Generic;
 
/// <summary>
/// Notes must stay sorted by Time. GetNoteIndex stops at the first later note, and AddNote inserts
/// in order to keep this true.
/// </summary>
public class SongData : ScriptableObject
{
	public string Name;                            // Song name
	public string Band;
	public string Fundo;     // Name of the background track audio file
	public int QtdNotas;
	public int nivel;
	public int meta;
	[HideInInspector]
	public List<Note> Notes = new List<Note>();                         // List of all the notes in the song.
	public float BeatsPerMinute;                           // Tempo
	public float AudioStartBeatOffset;                             // Amount (in beats) the audio should be delayed
	public AudioClip BackgroundTrack;
	
	/*
	 * @return Index of the note with the specified time and stringindex; Returns -1 if the note doesn't exist
	 */
	public int GetNoteIndex(float time, int stringIndex)
	{
		for (int i = 0; i < Notes.Count; ++i)
		{
			if (Notes[i].Time < time)
			{
				continue;
			}
			// Uses exact float equality, so the time passed in must equal the stored value
			// exactly.
			if (Notes[i].Time == time && Notes[i].StringIndex == stringIndex)
			{
				return i;
			}
			if (Notes[i].Time > time)
			{
				return -1;
			}
		}
		return -1;
	}
 
	/*
	 * Removes the note with the specified index 
	 */
	public void RemoveNote(int index)
	{
		if (index >= 0 && index < Notes.Count)
		{
			Notes.Remove(Notes[index]);
		}
	}
 
	/*
	 * Removes the note with the specified time and stringindex
	 */
	public void RemoveNote(float time, int stringIndex)
	{
		int idx = GetNoteIndex(time, stringIndex);
		if (idx != -1)
		{
			RemoveNote(idx);
		}
	}
 
	/*
	 * Adds a note with the specified time and stringindex. Returns the index of the newly added
	 * note or -1 if the note wasn't successfully added
	 */
	public int AddNote(float time, int stringIndex, float length = 0)
	{
		// A note exactly at the end is accepted. Without a BackgroundTrack the length is 0, so
		// only times at or below 0 are added.
		if (time > GetLengthInBeats())
		{
			return -1;
		}
 
		Note n = new Note();
		n.Time = time;
		n.StringIndex = stringIndex;
		n.Length = length;
 
		// Keep the note collection sorted by time
		for (int i = 0; i < Notes.Count; ++i)
		{
			// Strictly greater, so a note at an existing time goes after all notes already at that
			// time.
			if (Notes[i].Time > time)
			{
				Notes.Insert(i, n);
				return i;
			}
		}
 
		Notes.Add(n);
 
		return Notes.Count - 1;
	}
 
	/*
	 * @return Length of the song in seconds
	 */
	public float GetLengthInSeconds()
	{
		if (BackgroundTrack)
		{
			return BackgroundTrack.length;
		}
 
		return 0;
	}
 
	/*
	 * @return Length of the song in beats
	 */
	public float GetLengthInBeats()
	{
		// Example: a 180 s track at 120 bpm is 360 beats.
		return GetLengthInSeconds() * BeatsPerMinute / 60f;
	}
}

using UnityEngine;
using System.Collections.Generic;

public class Timer
{
	private List<TimerData> Timers; // List of timers with their execution time in seconds
	/// <summary>
	/// Only the most recently added timer can be running.
	/// </summary>
	private bool running; // Whether the latest timer is still running
 
	public Timer()
	{
		Timers = new List<TimerData>();
	}
 
	/*
	 * @brief Starts a timer with the specified name
	 */
	public void StartTimer(string name)
	{
		// Starting a timer stops the running one first, so timed spans never overlap and
		// GetTotalTime counts nothing twice.
		StopTimer();
		TimerData data;
		data = new TimerData();
		data.Time = Time.realtimeSinceStartup;
		data.Name = name;
		Timers.Add(data);
		running = true;
	}
 
	/*
	 * @brief Stops the latest running timer
	 */
	public void StopTimer()
	{
		if (Timers.Count == 0 || !running)
		{
			return;
		}
 
		TimerData timerData = Timers[Timers.Count - 1];
		// Time held the start timestamp until now and is replaced by the elapsed seconds.
		timerData.Time = Time.realtimeSinceStartup - timerData.Time;
		Timers.RemoveAt(Timers.Count - 1);
		Timers.Add(timerData);
		running = false;
	}
	
	/*
	 * @brief Returns the execution time of the specified timer in seconds
	 */
	public float GetTime(string name)
	{
		// The first match wins if names repeat. A timer still running returns its start timestamp.
		for (int i = 0; i < Timers.Count; ++i)
		{
			if (Timers[i].Name == name)
			{
				return Timers[i].Time;
			}
		}
		return 0;
	}
 
	/*
	 * @return all the timers
	 */
	public List<TimerData> GetTimers()
	{
		return Timers;
	}
 
	/*
	 * @brief Removes all the timers
	 */
	public void Clear()
	{
		Timers.Clear();
	}
 
	/*
	 * @brief Returns the total execution time
	 */
	public float GetTotalTime()
	{
		float time = 0.0f;
		for (int i = 0; i < Timers.Count; ++i)
		{
			time += Timers[i].Time;
		}		
		return time;
	}
}

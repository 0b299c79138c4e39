/*
 * @brief A timer's name and its time in seconds (start time while running, elapsed time once stopped)
 */
public struct TimerData
{
	public float Time;
	public string Name;
}

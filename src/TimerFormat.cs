using System;

[Serializable]
public class TimerFormat
{
	/// <summary>
	/// The timer label's minutes and seconds, two digits each; 119 gives "01:59".
	/// </summary>
	public static string FormatTime(int seconds)
	{
		return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
	}
}

using System.Collections.Generic;

/// <summary>
/// Knows every timer, so that all of them can start counting again at once.
/// </summary>
public static class TimeManager
{
	private static readonly List<Timer> _timers = new List<Timer>();

	public static void Register(Timer timer)
	{
		_timers.Add(timer);
	}

	public static void ResetAllTimers()
	{
		foreach (var timer in _timers)
		{
			timer.Reset();
		}
	}
}

using System;
using UnityEngine;

/// <summary>
/// Counts game time on each tick once started, and calls onTimeUp when its limit is reached.
/// </summary>
public class Timer
{
	public event Action onTimeUp;

	private float _timeLimit;
	private float _elapsed;
	private bool _running;

	public Timer()
	{
		TimeManager.Register(this);
	}

	public float SetTimeLimit
	{
		set { _timeLimit = value; }
	}

	public void StartTimer()
	{
		_elapsed = 0;
		_running = true;
	}

	public void Reset()
	{
		_elapsed = 0;
	}

	public void TryTick()
	{
		if (!_running)
		{
			return;
		}
		_elapsed += Time.deltaTime;
		if (_elapsed >= _timeLimit)
		{
			_running = false;
			if (onTimeUp != null)
			{
				onTimeUp();
			}
		}
	}
}

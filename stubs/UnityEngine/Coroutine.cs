// Stand-in for the Unity engine's Coroutine: one running IEnumerator and when it goes on.
using System.Collections;

namespace UnityEngine
{
	public class Coroutine
	{
		private readonly IEnumerator _routine;
		internal float resumeAt;

		internal Coroutine(IEnumerator routine)
		{
			_routine = routine;
		}

		internal bool Step()
		{
			if (!_routine.MoveNext())
				return false;
			var wait = _routine.Current as WaitForSeconds;
			resumeAt = wait != null ? Time.time + wait.seconds : Time.time;
			return true;
		}
	}
}

// Stand-in for the Unity engine's MonoBehaviour: the engine's messages are found by name and
// called by Engine.Frame; coroutines wait whole frames or seconds of game time.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		private List<Coroutine> _coroutines = new List<Coroutine>();
		internal bool awoken;
		internal bool enabledCalled;
		internal bool started;

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)GameObject.FindMethod(GetType(), methodName).Invoke(this, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(routine);
			_coroutines.Add(coroutine);
			if (!coroutine.Step())
				_coroutines.Remove(coroutine);
			return coroutine;
		}

		internal void StepCoroutines()
		{
			foreach (var coroutine in _coroutines.ToArray())
				if (Time.time >= coroutine.resumeAt && !coroutine.Step())
					_coroutines.Remove(coroutine);
		}

		internal void StopAllCoroutines()
		{
			_coroutines.Clear();
		}

		internal void Call(string message)
		{
			var method = GameObject.FindMethod(GetType(), message);
			if (method != null && method.GetParameters().Length == 0)
				method.Invoke(this, null);
		}

		internal override Component CloneFor(GameObject owner)
		{
			var copy = (MonoBehaviour)base.CloneFor(owner);
			copy._coroutines = new List<Coroutine>();
			copy.awoken = copy.enabledCalled = copy.started = false;
			return copy;
		}

		internal override void OnDestroyed()
		{
			if (awoken && !destroyed)
				Call("OnDestroy");
			base.OnDestroyed();
		}
	}
}

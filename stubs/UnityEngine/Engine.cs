// The host's part of the engine stand-in: runs one frame of every active MonoBehaviour
// (Awake, OnEnable, Start, FixedUpdate, Update, coroutines) and moves game time on.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;

		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			var behaviours = new List<MonoBehaviour>();
			foreach (var go in GameObject.all.ToArray())
				foreach (var c in go.components)
					if (c is MonoBehaviour)
						behaviours.Add((MonoBehaviour)c);
			foreach (var b in behaviours)
			{
				if (!b.gameObject.activeInHierarchy && b.enabledCalled)
				{
					b.enabledCalled = false;
					b.StopAllCoroutines();
				}
			}
			Run(behaviours, b =>
			{
				if (!b.awoken)
				{
					b.awoken = true;
					b.Call("Awake");
				}
				if (!b.enabledCalled)
				{
					b.enabledCalled = true;
					b.Call("OnEnable");
				}
			});
			Run(behaviours, b =>
			{
				if (!b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			});
			if (Time.timeScale > 0)
				Run(behaviours, b => b.Call("FixedUpdate"));
			Run(behaviours, b => b.Call("Update"));
			Run(behaviours, b => b.StepCoroutines());
		}

		private static void Run(List<MonoBehaviour> behaviours, System.Action<MonoBehaviour> step)
		{
			foreach (var b in behaviours)
				if (b && b.gameObject.activeInHierarchy)
					step(b);
		}

		/// <summary>
		/// Empties the world: no objects, scenes or pools, time at zero and running at scale 1.
		/// </summary>
		public static void Reset()
		{
			GameObject.DestroyAll();
			SceneManager.Reset();
			Time.time = 0;
			Time.timeScale = 1;
		}
	}
}

// Stand-in for the Unity engine's SceneManager: a scene is its build index and name; the host
// registers what a scene holds as a builder, since scene files are not read here.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		private static readonly List<Scene> _scenes = new List<Scene>();
		public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

		public static int sceneCount
		{
			get { return _scenes.Count; }
		}

		public static Scene GetSceneAt(int index)
		{
			return _scenes[index];
		}

		/// <summary>
		/// Single mode destroys every object and every loaded scene first.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				GameObject.DestroyAll();
				_scenes.Clear();
			}
			_scenes.Add(new Scene { buildIndex = sceneBuildIndex, name = "Scene" + sceneBuildIndex });
			Action build;
			if (builders.TryGetValue(sceneBuildIndex, out build))
				build();
		}

		public static bool UnloadScene(string sceneName)
		{
			return _scenes.RemoveAll(s => s.name == sceneName) > 0;
		}

		internal static void Reset()
		{
			_scenes.Clear();
			builders.Clear();
		}
	}
}

// Stand-in for the Unity engine's Time; Engine.Frame moves it on.
namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}
}

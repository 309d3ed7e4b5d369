// Stand-in for the Unity engine's Gizmos: the editor's drawing, which draws nothing here.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}
}

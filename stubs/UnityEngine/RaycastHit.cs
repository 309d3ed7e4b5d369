// Stand-in for the Unity engine's 3D cast result (declared, never filled here).
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;
	}
}

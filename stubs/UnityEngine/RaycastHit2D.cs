// Stand-in for the Unity engine's 2D cast result: true when something was hit.
namespace UnityEngine
{
	public struct RaycastHit2D
	{
		public Vector2 point;
		public Vector2 normal;
		public Vector2 centroid;
		public float distance;
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}
}

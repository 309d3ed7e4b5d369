// Stand-in for the Unity engine's 2D box collider: an axis-aligned box around its object.
namespace UnityEngine
{
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
	}
}

// Stand-in for the Unity engine's 2D collider.
namespace UnityEngine
{
	public class Collider2D : Component
	{
	}
}

// Stand-in for the Unity engine's Camera (nothing is rendered).
namespace UnityEngine
{
	public class Camera : Component
	{
		public float orthographicSize = 5;

		/// <summary>
		/// The first active camera.
		/// </summary>
		public static Camera main
		{
			get
			{
				var cameras = FindObjectsOfType<Camera>();
				return cameras.Length > 0 ? cameras[0] : null;
			}
		}
	}
}

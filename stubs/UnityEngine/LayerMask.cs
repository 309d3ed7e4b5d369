// Stand-in for the Unity engine's LayerMask: the engine's built-in layers and the project's
// user layer 8, "Player".
namespace UnityEngine
{
	public struct LayerMask
	{
		private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player" };

		public static int NameToLayer(string layerName)
		{
			return System.Array.IndexOf(names, layerName);
		}
	}
}

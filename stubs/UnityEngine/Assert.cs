// Stand-in for the Unity engine's UnityEngine.Assertions namespace, which the scripts only import.
namespace UnityEngine.Assertions
{
	public static class Assert
	{
	}
}

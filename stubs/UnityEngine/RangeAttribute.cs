// Stand-in for the Unity engine's RangeAttribute (an inspector hint).
namespace UnityEngine
{
	public class RangeAttribute : System.Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}
}

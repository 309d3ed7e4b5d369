// Stand-in for the Unity engine's ParticleSystem: it plays when enabled and is alive for its
// duration of game time.
namespace UnityEngine
{
	public class ParticleSystem : MonoBehaviour
	{
		public float duration = 1;
		private float _startTime;

		private void OnEnable()
		{
			_startTime = Time.time;
		}

		public bool IsAlive(bool withChildren)
		{
			if (awoken && Time.time < _startTime + duration)
				return true;
			if (withChildren)
				foreach (var child in transform.children)
				{
					var system = child.GetComponent<ParticleSystem>();
					if (system != null && system.IsAlive(true))
						return true;
				}
			return false;
		}
	}
}

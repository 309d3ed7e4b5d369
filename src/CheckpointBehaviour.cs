using UnityEngine;

/// <summary>
/// A checkpoint of the level; it is there only once enabled.
/// </summary>
public class CheckpointBehaviour : MonoBehaviour
{
	public void Enable()
	{
		gameObject.SetActive(true);
	}
}

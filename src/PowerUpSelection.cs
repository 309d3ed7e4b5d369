using UnityEngine;

/// <summary>
/// The power icons to choose from, kept at their target (the player).
/// </summary>
public class PowerUpSelection : MonoBehaviour
{
	public Transform groupTarget;

	void Update()
	{
		if (groupTarget)
		{
			transform.position = groupTarget.position;
		}
	}
}

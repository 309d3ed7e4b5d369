using UnityEngine;

/// <summary>
/// Keeps the camera on its target at a fixed offset.
/// </summary>
public class CameraBehaviour : MonoBehaviour
{
	public Vector3 offset = new Vector3(0, 0, -10);
	private Transform _target;

	public Transform SetTarget
	{
		set { _target = value; }
	}

	public void Calibrate()
	{
		if (_target)
		{
			transform.position = _target.position + offset;
		}
	}

	void Update()
	{
		Calibrate();
	}
}

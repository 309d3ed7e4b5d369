using UnityEngine;

/// <summary>
/// The running dog: it runs right at its speed once started, and dies when its health is gone.
/// </summary>
public class Player : MonoBehaviour
{
	public delegate void PlayerDelegate();
	public event PlayerDelegate DeathEvent;

	public GameObject avatarPrefab;
	public float runSpeed;
	public float debuffInfluence;
	public string trait;
	public string secondaryTrait;
	public bool listensPowerUps;

	private int _health;
	private int _maxHealth;
	private bool _running;

	public int SetHealth
	{
		set
		{
			_health = value;
			if (_health <= 0 && DeathEvent != null)
			{
				DeathEvent();
			}
		}
	}

	/// <summary>
	/// The health set before this is the one a reset gives back; the avatar is put under the
	/// player.
	/// </summary>
	public void Initialize()
	{
		_maxHealth = _health;
		if (avatarPrefab)
		{
			var avatar = Instantiate(avatarPrefab);
			avatar.transform.position = transform.position;
			avatar.transform.parent = transform;
		}
	}

	public void Reset()
	{
		_running = false;
		_health = _maxHealth;
	}

	public void StartRun()
	{
		_running = true;
	}

	public void StartListenPowerUps()
	{
		listensPowerUps = true;
	}

	void Update()
	{
		if (_running && _health > 0)
		{
			transform.position = transform.position + Vector3.right * (runSpeed * Time.deltaTime);
		}
	}
}

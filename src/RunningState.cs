using UnityEngine;

/// <summary>
/// Base of the runs, with the camera that follows the player.
/// </summary>
public abstract class RunningState : LevelState
{
	protected CameraBehaviour _cameraBehaviour;

	public RunningState(GameManager gameManager) : base(gameManager)
	{
		_cameraBehaviour = Camera.main.GetComponent<CameraBehaviour>();
	}

	protected override void Dispose()
	{
	}
}

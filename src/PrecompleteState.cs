/*
 * A state with no setup or teardown whose UpdateState always returns the instance itself.
 */
using UnityEngine;


public class PrecompleteState : LevelState
{
	public PrecompleteState(GameManager gameManager) : base(gameManager)
	{
	}

	public override void Initialize()
	{
	
	}

	public override LevelState UpdateState(GameManager input)
	{
		return _state;
	}

	protected override void Dispose()
	{
	}
}

/*
 * Base for level states: _state starts as the instance itself, and a transition points it at a
 * successor that UpdateState returns.
 */
using UnityEngine;

public abstract class LevelState
{
	protected LevelState _state;
	protected GameManager _gameManager;

	public LevelState(GameManager gameManager)
	{
		_state = this;
		_gameManager = gameManager;
		
	}

	void Start()
	{
		
	}

	public virtual void SwitchState()
	{
		Dispose();
	}

	protected void StopTime(bool value)
	{
		// true sets timeScale to 0 and false sets it to 1.
		Time.timeScale = System.Convert.ToInt32(!value);
	}

	public abstract void Initialize();

	public abstract LevelState UpdateState(GameManager input);

	protected abstract void Dispose();
	
}

/*
 * Level state with no setup, teardown or transitions of its own: each update returns the inherited
 * _state as is.
 */
using UnityEngine;

public class EmptyState : LevelState
{
    public EmptyState(GameManager gameManager) : base(gameManager)
    {
    }

    public override void Initialize()
    {
    }

    public override void SwitchState()
    {
        base.SwitchState();
    }

    public override LevelState UpdateState(GameManager input)
    {
        return _state;
    }

    protected override void Dispose()
    {
    }
}

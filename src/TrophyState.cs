/*
 * Level state with empty setup and teardown. Every update returns the inherited _state, so it sets
 * no successor of its own.
 */
using Soomla.Levelup;
using UnityEngine;

public class TrophyState : LevelState
{
    public TrophyState(GameManager gameManager) : base(gameManager)
    {
    }

    public override void Initialize()
    {
    }

    public override LevelState UpdateState(GameManager input)
    {
        return _state;
    }

    public override void SwitchState()
    {
        base.SwitchState();
    }

    protected override void Dispose()
    {
    }
}

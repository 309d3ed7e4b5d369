/*
 * First level state; it does no setup and hands over on its first update.
 */
using UnityEngine;

/// <summary>
/// Инициализация стейтов
/// </summary>
public class IntroState : LevelState
{
    public IntroState(GameManager input) : base(input)
    {
    }

    public override void Initialize()
    {
    }

    public override void SwitchState()
    {
        base.SwitchState();
    }

    /// <summary>
    /// Each call builds a new PrebuildState, whose constructor sets up the whole level.
    /// </summary>
    public override LevelState UpdateState(GameManager input)
    {
        return new PrebuildState(input);
    }

    protected override void Dispose()
    {
    }
}

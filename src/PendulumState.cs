/*
 * Pendulum state base: CalculatePosition gives the position, UpdateState the next state.
 */
using UnityEngine;

public abstract class PendulumState
{
    protected PendulumState _state;

    public abstract PendulumState UpdateState();

    public abstract Vector2 CalculatePosition();
}

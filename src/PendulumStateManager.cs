using UnityEngine;

/// <summary>
/// Drives the pendulum: each Move advances the state once and returns its position.
/// </summary>
public class PendulumStateManager
{
    public float speed = 0.1f;
    public float recalculationSpeed = 1;
    public float damping = 1;


    public Vector2 pivot;
    public Vector2 startPos;

    public float percentThreshold = 30f;
    public float recalculationAngle = 4;
    public float limitAngle = 80;
    public float minStartAngleLimit = 4;

    private PendulumState _state;

    public PendulumStateManager(
        Vector2 startPosition, 
        Vector2 pivotPosition, 
        float limitAngleArg, 
        float speedArg, 
        float recalculationSpeedArg)
    {
        limitAngle = limitAngleArg;
        speed = speedArg;
        recalculationSpeed = recalculationSpeedArg;

        startPos = startPosition;
        pivot = pivotPosition;

        _state = new PendulumInitialState(this);
    }

    /// <summary>
    /// Gives the current state's position, then advances the state: the start position, the
    /// recalculated one, then the swing, which keeps itself.
    /// </summary>
    public Vector2 Move()
    {
        var position = _state.CalculatePosition();
        _state = _state.UpdateState();
        return position;
    }
}

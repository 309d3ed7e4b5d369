/*
 * Final pendulum state, kept for good. Each CalculatePosition advances the swing by one step and
 * returns the bob position around the manager's pivot, captured at construction.
 */
using UnityEngine;

public class PendulumSwingState : PendulumState
{
    private PendulumStateManager _manager;

    private Vector2 _offsetPosition;

    public float speed = 0.1f;

    private float _stringLength;
    private float _currentAngle;
    private float _angularVelocity;
    private float _angularAcceleration;

    public PendulumSwingState(float currentAngle, float angularVelocity, float angularAcceleration, float stringLength, PendulumStateManager manager)
    {
        _manager = manager;

        _currentAngle = currentAngle;
        _angularVelocity = angularVelocity;
        _angularAcceleration = angularAcceleration;
        _stringLength = stringLength;

        _offsetPosition = _manager.pivot;

        _state = this;
    }

    public override PendulumState UpdateState()
    {
        return _state;
    }

    public override Vector2 CalculatePosition()
    {
        float sinA = Mathf.Sin(_currentAngle * Mathf.Deg2Rad);
        // Gravity's y is negative, so acceleration opposes the sign of the angle and pulls the bob
        // back towards hanging straight down.
        _angularAcceleration = (Physics.gravity.y / _stringLength) * sinA;
        _angularVelocity += _angularAcceleration;
        // Velocity changes by one acceleration per call. The angle then moves by that already
        // updated velocity, scaled by speed and frame time.
        _currentAngle += _angularVelocity * speed * Time.deltaTime;

        var positionX = _offsetPosition.x + _stringLength * Mathf.Sin(-_currentAngle * Mathf.Deg2Rad);
        var positionY = _offsetPosition.y - _stringLength * Mathf.Cos(_currentAngle * Mathf.Deg2Rad);

        return new Vector2(positionX, positionY);
    }
}

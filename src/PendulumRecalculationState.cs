/*
 * Middle pendulum state. In the constructor, it takes the desired start angle and the actual one
 * and works out the swing's starting angle, angular velocity and position. The manager shows that
 * position for one Move. UpdateState then passes the angle, velocity, acceleration and string
 * length on to a PendulumSwingState.
 */
using UnityEngine;

public class PendulumRecalculationState : PendulumState
{
    private PendulumStateManager _manager;

    private float _stringLength;
    private float _currentAngle;
    private float _desiredSwingAngle;

    private float _angularVelocity;
    private float _angularAcceleration;

    private Vector2 _recalculatedPosition;

    public float recalculationSpeed = 1;
    public float percentThreshold = 30f;

    public PendulumRecalculationState(float stringLength, float desiredSwingStartAngle, float currentAngle, PendulumStateManager manager)
    {
        _state = this;

        _manager = manager;

        _stringLength = stringLength;

        _desiredSwingAngle = desiredSwingStartAngle;

        _currentAngle = currentAngle;

        RecalculateAngle(_desiredSwingAngle, _currentAngle);
    }

    public override PendulumState UpdateState()
    {

        _state = new PendulumSwingState(
            _currentAngle,
            _angularVelocity,
            _angularAcceleration,
            _stringLength,
            _manager);
        return _state;
    }

    public override Vector2 CalculatePosition()
    {
        return _recalculatedPosition;
    }

    private void RecalculateAngle(float desiredSwingStartAngle, float currentAngle)
    {
        var tempDesiredSwingStartAngle = desiredSwingStartAngle;

        var summaryAngularAcceleration = 0f;
        var tempAngularAcceleration = 0f;
        // The desired angle's sign picks the branch. Each loop steps the desired angle towards the
        // current one until it reaches or passes it, summing the accelerations.
        if (tempDesiredSwingStartAngle < 0)
        {
            // Each step uses the fixed current angle, so acceleration is constant and always moves
            // the target towards it.
            while (tempDesiredSwingStartAngle < currentAngle)
            {
                var sinA = Mathf.Sin(_currentAngle * Mathf.Deg2Rad);
                tempAngularAcceleration = (Physics.gravity.y / _stringLength) * sinA;

                summaryAngularAcceleration += tempAngularAcceleration;

                tempDesiredSwingStartAngle += tempAngularAcceleration * recalculationSpeed;
            }
        }
        else
        {
            while (tempDesiredSwingStartAngle > currentAngle)
            {
                var sinA = Mathf.Sin(_currentAngle * Mathf.Deg2Rad);
                tempAngularAcceleration = (Physics.gravity.y / _stringLength) * sinA;

                summaryAngularAcceleration += tempAngularAcceleration;

                tempDesiredSwingStartAngle += tempAngularAcceleration * recalculationSpeed;
            }
        }

        _angularAcceleration = tempAngularAcceleration;
        // Example with string length 5, gravity -9.81, current -20 and desired -24: each step adds
        // 0.671 and six steps reach -19.974, so velocity is 4.026 and the start angle -19.974.
        _angularVelocity = summaryAngularAcceleration;


        // If the desired angle already equals the current one, no step runs and velocity and
        // acceleration stay zero.
        _currentAngle = tempDesiredSwingStartAngle;

        // Position is measured from the pivot, as in the swing state.
        var positionX = _manager.pivot.x + _stringLength * Mathf.Sin(-_currentAngle * Mathf.Deg2Rad);
        // Angle 0 hangs straight below the pivot; negative angles lie right of it, positive ones
        // left.
        var positionY = _manager.pivot.y - _stringLength * Mathf.Cos(_currentAngle * Mathf.Deg2Rad);
        _recalculatedPosition = new Vector2(positionX, positionY);

        Debug.Log(tempDesiredSwingStartAngle.ToString());
    }
}

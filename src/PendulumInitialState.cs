using UnityEngine;

/// <summary>
/// Works out the start angle and a rounded target swing angle, then yields the start position for
/// one frame.
/// </summary>
public class PendulumInitialState : PendulumState
{
    private Vector2 _pivot;
    private Vector2 _startPos;
    private float _stringLength;
    private float _currentAngle;
    private float _desiredSwingAngle;
    private PendulumStateManager _manager;

    /// <summary>
    /// Limit angle to avoid huge gap between swing start angle and result angle
    /// </summary>
    private float _minStartAngleLimit = 4;
    /// <summary>
    /// Overwritten by the manager's limit angle in the constructor.
    /// </summary>
    private float _limitAngle = 4;
    public float percentThreshold = 30f;

    public PendulumInitialState(PendulumStateManager manager)
    {
        _state = this;
        _manager = manager;

        _startPos = _manager.startPos;
        _pivot = _manager.pivot;

        _limitAngle = _manager.limitAngle;

        var pivotToStartVector = (_pivot - _startPos).normalized;
        Vector2 bottomPivotPoint = new Vector2(_pivot.x, _pivot.y - 1);
        var pivotToBottomVector = (_pivot - bottomPivotPoint).normalized;

        // Distance from pivot to start position, kept as the pendulum length.
        float stringLength = Mathf.Sqrt(Vector2.SqrMagnitude(_pivot - _startPos));

        float initialAngle = Vector2.Angle(pivotToStartVector, pivotToBottomVector);
        // Near-vertical starts are replaced by 2 degrees, and the sign is flipped when the start
        // lies right of the pivot.
        initialAngle = GetSafeAngle(initialAngle);

        /// Recalculate limit angle for current startPos
        
        var tempCurrentPercent = Mathf.Abs(initialAngle) / _limitAngle * 100;
        var tempDesiredSwingAngle = _limitAngle;

        // Rounds the target angle up to the next threshold step of the limit, on the start's side.
        // With limit 80 and threshold 30, a start of 20 degrees is 25 percent, giving 30 percent
        // of 80, or 24 degrees (-24 for a start of -20).
        if (tempCurrentPercent < 100)
        {
            // A start at or above the last step keeps the full limit angle.
            var count = Mathf.FloorToInt(100 / percentThreshold);
            for (int i = 1; i <= count; i++)
            {
                var tempPercent = percentThreshold * i;
                if (tempCurrentPercent < tempPercent)
                {
                    var ratioAngle = tempPercent / 100 * _limitAngle;
                    tempDesiredSwingAngle = ratioAngle;
                    break;
                }
            }
        }

        _stringLength = stringLength;
        _desiredSwingAngle = tempDesiredSwingAngle * Mathf.Sign(initialAngle);

        _currentAngle = initialAngle;
    }

    public override PendulumState UpdateState()
    {
        _state = new PendulumRecalculationState(
            _stringLength,
            _desiredSwingAngle,
            _currentAngle,
            _manager);
        return _state;
    }

    public override Vector2 CalculatePosition()
    {
        return _startPos;
    }

    /// <summary>
    /// Returns 2 or minus 2 for magnitudes up to the minimum start limit, otherwise the angle,
    /// negated when the start is right of the pivot.
    /// </summary>
    private float GetSafeAngle(float angle)
    {
        var tempAngle = angle;
        if ((angle <= _minStartAngleLimit && angle >= 0) || (angle >= -_minStartAngleLimit && angle <= 0))
        {
            tempAngle = 2;
        }

        if (_startPos.x > _pivot.x)
        {
            tempAngle *= -1;
        }

        return tempAngle;
    }
}

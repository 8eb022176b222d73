/*
 * Drives one wheel node through a timed spin followed by a tilt phase, advanced by frame pulses.
 * Animate resets the elapsed counters and subscribes to the pulse. On each frame the frame time is
 * added, the rotation step sets the node angle along an accelerate, cruise and brake profile
 * ending on the destination angle, and the tilt step runs once the rotation duration has passed.
 * When the tilt step ends the animation, it sets the destination angle, unsubscribes and raises
 * AnimationFinished. WheelUpdate reports each normalized angle set during motion, and Dispose
 * unsubscribes for early teardown.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.SagaJackpot
{
    public class SagaJackpotWheelTiltAnimator : IDisposable
    {
        private const int MilisecondsInSecond = 1000;

        private readonly float _tiltAngle;

        /// <summary>
        /// Stored as the enum's integer value. GetAngleForRotateDirection uses angles unchanged
        /// when it is 1 and mirrors them otherwise, and the tilt code uses it as a sign multiplier.
        /// </summary>
        private readonly int _startWheelDirection;

        private readonly IFramePulse _framePulse;

        private readonly AbstractNode _wheel;

        private readonly float _destinationAngle;

        private readonly int _rotationDuration;

        private readonly int _rotationsCount;

        private readonly int _accelerationDuration;

        private readonly int _brakingDuration;

        private float _tiltElapsed;
        
        /// <summary>
        /// Milliseconds since Animate, summed from frame times and compared against the millisecond
        /// durations, which the code divides by 1000 to get seconds.
        /// </summary>
        private float _fullElapsed;

        /// <summary>
        /// Set by Animate when only the tilt is wanted, and by HandleRotation once the spin ends,
        /// so that later frames skip rotation.
        /// </summary>
        private bool _rotationStop;

        /// <summary>
        /// The last normalized angle written to the node, which is passed to WheelUpdate.
        /// </summary>
        private float _wheelAngle;

        public event Action<float> WheelUpdate = (a) => {};

        public event Action AnimationFinished = () => { };

        public SagaJackpotWheelTiltAnimator(
            IFramePulse framePulse,
            AbstractNode wheel,
            float tiltAngle,
            float destinationAngle,
            int rotationDuration,
            int rotationsCount,
            int accelerationDuration = 0,
            int brakingDuration = 0,
            WheelDirection startWheelDirection = WheelDirection.Clockwise)
        {
            _framePulse = framePulse;
            _wheel = wheel;
            _tiltAngle = tiltAngle;
            _startWheelDirection = (int) startWheelDirection;
            _destinationAngle = destinationAngle;
            _rotationDuration = rotationDuration;
            _rotationsCount = rotationsCount;
            _accelerationDuration = accelerationDuration;
            _brakingDuration = brakingDuration;
        }

        /// <summary>
        /// Normalizes the value before applying it to the node: 450 becomes 90, −30 becomes 330
        /// (360 − 30), and exactly 360 is kept as is.
        /// </summary>
        private float WheelAngle
        {
            set
            {
                if (value > 360)
                {
                    _wheelAngle = value % 360;
                } else if (value < 0)
                {
                    _wheelAngle = 360 - Math.Abs(value) % 360;
                }
                else
                {
                    _wheelAngle = value;
                }
                _wheel.TransformModel.Angle = _wheelAngle;
            }
        }
        
        /// <summary>
        /// Both counters are reset before subscribing, so a new run starts from zero. With onlyTilt
        /// the node is not rotated, but the tilt step still waits until the elapsed time passes the
        /// rotation duration.
        /// </summary>
        public void Animate(bool onlyTilt = false)
        {
            _rotationStop = onlyTilt;
            _fullElapsed = 0;
            _tiltElapsed = 0;
            _framePulse.FramePulsate += FramePulsate;
        }

        private float GetTiltsTotalDuration()
        {
            return 0;
        }

        private float GetHalfTiltDuration()
        {
            return 0;
        }

        private int GetCurrentTiltIndex()
        {
            return Convert.ToInt32(Math.Floor(_tiltElapsed / 0));
        }

        private float GetCurrentTiltElapsedTime()
        {
            return _tiltElapsed - (float) GetCurrentTiltIndex() * 0;
        }

        private int GetCurrentTiltStartWheelDirection()
        {
            var tiltDirection = _startWheelDirection;

            if (GetCurrentTiltIndex() % 2 != 0)
                tiltDirection *= -1;

            return tiltDirection;
        }

        /// <summary>
        /// Gives the total spin in rotations: the destination as a fraction of a turn in the start
        /// direction, plus the whole turns. With a direction value of 1, destination 90 and one
        /// turn give 0.25 + 1 = 1.25.
        /// </summary>
        private float GetAbsoluteRotationsAmount()
        {
            return GetAngleForRotateDirection(_destinationAngle) / 360 + _rotationsCount;
        }

        /// <summary>
        /// Returns the cruise speed in rotations per second. Each linear ramp covers half its time
        /// at that speed, so the distance equals speed × (duration − acceleration/2 − braking/2),
        /// with the halves taken by integer division. Example: 8000 ms total, 2000 ms acceleration,
        /// 3000 ms braking and 1.25 rotations give 1.25 / 5500 × 1000 ≈ 0.227.
        /// </summary>
        private float GetRelativeAverageSpeed()
        {
            var maximalSpeedDuration = _rotationDuration - _accelerationDuration / 2 - _brakingDuration / 2;
            return (1 / (maximalSpeedDuration / GetAbsoluteRotationsAmount())) * MilisecondsInSecond;
        }

        /// <summary>
        /// This rate reaches the cruise speed exactly at the end of acceleration, in rotations per
        /// second squared: 0.227 / 2000 × 1000 ≈ 0.114 in the example. A zero acceleration time
        /// yields 0 instead of dividing.
        /// </summary>
        private float GetAccelerationValue()
        {
            return _accelerationDuration == 0 ? 0 : GetRelativeAverageSpeed() / _accelerationDuration * MilisecondsInSecond;
        }

        /// <summary>
        /// Works like acceleration for the braking phase, about 0.076 in the example, so the speed
        /// falls to zero at the rotation end.
        /// </summary>
        private float GetBrakingValue()
        {
            return _brakingDuration == 0 ? 0 : GetRelativeAverageSpeed() / _brakingDuration * MilisecondsInSecond;
        }

        private float GetMaximalSpeedDuration()
        {
            return _rotationDuration - _accelerationDuration - _brakingDuration;
        }

        /// <summary>
        /// Gives the degrees covered after the given seconds of uniform acceleration, a·t²/2 turned
        /// into degrees; 2 seconds in the example give about 81.8.
        /// </summary>
        private float GetAccelerationAngle(float accelerationDurationSeconds)
        {
            return GetAccelerationValue() * accelerationDurationSeconds * accelerationDurationSeconds / 2 * 360;
        }

        /// <summary>
        /// Measures back from the end: the degrees still to brake over the remaining seconds are
        /// subtracted from the full spin, so the angle reaches the total exactly at the rotation
        /// duration.
        /// </summary>
        private float GetBrakingAngle()
        {
            var brakingTimeElapsed = (_rotationDuration - _fullElapsed) / 1000f;
            var angleLeft = GetBrakingValue() * brakingTimeElapsed * brakingTimeElapsed / 2 * 360;
            return GetAbsoluteRotationsAmount() * 360 - angleLeft;
        }

        private float GetAccelerationTotalAngles()
        {
            // Exact float seconds, matching GetRotationAngle.
            return GetAccelerationAngle(_accelerationDuration / (float) MilisecondsInSecond);
        }

        private float GetBrakingTotalAngles()
        {
            float brakingDurationSeconds = _brakingDuration / (float) MilisecondsInSecond;
            return GetBrakingValue() * brakingDurationSeconds * brakingDurationSeconds / 2 * 360;
        }

        /// <summary>
        /// Gives the cruise degrees left after both ramps: 450 − 81.8 − 122.7 ≈ 245.5 in the
        /// example.
        /// </summary>
        private float GetMaximalSpeedTotalAngles()
        {
            return GetAbsoluteRotationsAmount() * 360 - GetAccelerationTotalAngles() - GetBrakingTotalAngles();
        }

        /// <summary>
        /// Converts the cruise degrees into rotations per second over the cruise time: 245.5 / 360
        /// / 3000 × 1000 ≈ 0.227. This matches the speed at the end of the ramps, so the phases
        /// join without a jump.
        /// </summary>
        private float GetMaximalSpeed()
        {
            return GetMaximalSpeedTotalAngles() / 360 / GetMaximalSpeedDuration() * MilisecondsInSecond;
        }

        /// <summary>
        /// Picks the phase by elapsed time. Past the duration it returns the raw destination;
        /// otherwise it uses acceleration, then braking, or else cruise measured from the end of
        /// acceleration plus the acceleration degrees. Each result except the raw destination is
        /// mirrored for the start direction.
        /// </summary>
        private float GetRotationAngle()
        {
            if (_fullElapsed > _rotationDuration)
            {
                return _destinationAngle;
            }

            if (_fullElapsed < _accelerationDuration)
            {
                var accelerationAngle = GetAccelerationAngle(_fullElapsed/1000);
                return GetAngleForRotateDirection(accelerationAngle);
            }

            if (_fullElapsed > _rotationDuration - _brakingDuration)
            {
                return GetAngleForRotateDirection(GetBrakingAngle());
            }

            var maximalSpeedTime = _fullElapsed - _accelerationDuration;
            var resultRotationAngle = GetMaximalSpeed() * maximalSpeedTime / MilisecondsInSecond * 360 + GetAccelerationTotalAngles();
            
            return GetAngleForRotateDirection(resultRotationAngle);
        }

        /// <summary>
        /// Mirrors the angle as 360 minus the angle when the direction value is not 1, so the spin
        /// runs the other way round.
        /// </summary>
        private float GetAngleForRotateDirection(float angle)
        {
            if(_startWheelDirection == 1)
                return angle;
            return 360 - angle;
        }

        private float GetAngleTiltShift()
        {
            var timeElapsed = GetCurrentTiltElapsedTime();

            var isAnimationHalfFinished = timeElapsed > GetHalfTiltDuration();
            var angleShiftDirection = isAnimationHalfFinished ? -1 : 1;
            var timeElapsedHalfTilt = isAnimationHalfFinished ? timeElapsed - GetHalfTiltDuration() : timeElapsed;
            var percentsOfHalfTiltElapsed = timeElapsedHalfTilt / GetHalfTiltDuration();

            var shift = angleShiftDirection == 1 ? _tiltAngle * percentsOfHalfTiltElapsed : _tiltAngle - _tiltAngle * percentsOfHalfTiltElapsed;
            return shift * GetCurrentTiltStartWheelDirection();
        }

        private void FramePulsate(float frameTime)
        {
            _fullElapsed += frameTime;
            // Rotation is handled before tilt, and both steps read the same updated elapsed time.
            HandleRotation();
            HandleTilt();
        }

        private void HandleRotation()
        {
            if (_rotationStop)
            {
                return;
            }

            if (_fullElapsed > _rotationDuration)
            {
                // This final snap to the destination does not raise WheelUpdate.
                WheelAngle = _destinationAngle;
                _rotationStop = true;
                return;
            }

            WheelAngle = GetRotationAngle();

            WheelUpdate.Invoke(_wheelAngle);
        }

        private void HandleTilt()
        {
            // The tilt step waits for the spin's time to pass, even when only the tilt was
            // requested.
            if (_fullElapsed < _rotationDuration)
                return;

            _tiltElapsed = _fullElapsed - _rotationDuration;

            // GetTiltsTotalDuration returns 0, so the first frame that reaches the rotation
            // duration ends the animation here.
            if (_tiltElapsed >= GetTiltsTotalDuration())
            {
                WheelAngle = _destinationAngle;
                // Unsubscribing before raising AnimationFinished means handlers of that event get
                // no further frames.
                _framePulse.FramePulsate -= FramePulsate;
                AnimationFinished.Invoke();
                return;
            }

            var shift = GetAngleTiltShift();
            WheelAngle = _destinationAngle + shift;
            WheelUpdate.Invoke(_wheelAngle);
        }

        /// <summary>
        /// Unsubscribes without raising AnimationFinished.
        /// </summary>
        public void Dispose()
        {
            _framePulse.FramePulsate -= FramePulsate;
        }
    }
}

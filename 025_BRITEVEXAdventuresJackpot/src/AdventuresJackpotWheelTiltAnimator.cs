/*
 * Drives one wheel circle node from frame pulses. A rotation accelerates, cruises and brakes so
 * that it stops exactly on a destination angle after a set number of extra turns, and a tilt phase
 * then rocks the wheel around that angle. Animate subscribes to the frame pulse; each pulse adds
 * frame time to the elapsed counter, then HandleRotation and HandleTilt set the node angle through
 * the wrapping WheelAngle setter and raise WheelUpdate. When the tilt phase ends, the handler
 * unsubscribes and AnimationFinished fires; Dispose also unsubscribes.
 */
namespace BRITEVEX.AdventuresJackpot
{
    using System;
    using Monosyne;
    using Monosyne.Scene.V3;

    public class AdventuresJackpotWheelTiltAnimator : IDisposable
    {
        private const int MilisecondsInSecond = 1000;
        
        private readonly float _tiltAngle;
        private readonly int _startWheelDirection;
        private readonly IFramePulse _framePulse;
        private readonly AbstractNode _wheel;
        private readonly float _destinationAngle;
        private readonly int _rotationDuration;
        private readonly int _rotationsCount;
        private readonly int _accelerationDuration;
        private readonly int _brakingDuration;
        
        private float _tiltElapsed;
        private float _fullElapsed;
        private bool _rotationStop;
        private float _wheelAngle;

        /// <summary>
        /// onlyTilt skips the rotation phase: the wheel keeps its angle until the rotation duration
        /// has passed, and then the tilt phase runs.
        /// </summary>
        public void Animate(bool onlyTilt = false)
        {
            _rotationStop = onlyTilt;
            _fullElapsed = 0;
            _tiltElapsed = 0;
            _framePulse.FramePulsate += FramePulsate;
        }

        /// <summary>
        /// Both events start with empty handlers, so they can be raised without a null check.
        /// </summary>
        public event Action<float> WheelUpdate = c => { };
        public event Action AnimationFinished = () => { };

        /// <summary>
        /// Only stores settings; nothing moves until Animate is called. The cruise time is duration
        /// − acceleration − braking, so the durations must leave it above 0.
        /// </summary>
        public AdventuresJackpotWheelTiltAnimator(IFramePulse framePulse,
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
            _startWheelDirection = (int)startWheelDirection;
            _destinationAngle = destinationAngle;
            _rotationDuration = rotationDuration;
            _rotationsCount = rotationsCount;
            _accelerationDuration = accelerationDuration;
            _brakingDuration = brakingDuration;
        }

        /// <summary>
        /// Wraps any angle into the circle before writing it to the node: 618.75 becomes 258.75,
        /// −258.75 becomes 101.25, and exactly −360 becomes 360.
        /// </summary>
        private float WheelAngle
        {
            set
            {
                if (value > AdventuresJackpotConfiguration.FullCircleDegrees)
                {
                    _wheelAngle = value % AdventuresJackpotConfiguration.FullCircleDegrees;
                }
                else if (value < 0)
                {
                    _wheelAngle = AdventuresJackpotConfiguration.FullCircleDegrees - Math.Abs(value) % AdventuresJackpotConfiguration.FullCircleDegrees;
                }
                else
                {
                    _wheelAngle = value;
                }

                _wheel.TransformModel.Angle = _wheelAngle;
            }
        }
        
        private float GetTiltsTotalDuration()
        {
            return AdventuresJackpotConfiguration.TiltDuration * AdventuresJackpotConfiguration.TiltsAmount;
        }

        private float GetHalfTiltDuration()
        {
            return AdventuresJackpotConfiguration.TiltDuration / 2;
        }

        private int GetCurrentTiltIndex()
        {
            return Convert.ToInt32(Math.Floor(_tiltElapsed / AdventuresJackpotConfiguration.TiltDuration));
        }

        private float GetCurrentTiltElapsedTime()
        {
            return _tiltElapsed - (GetCurrentTiltIndex() * AdventuresJackpotConfiguration.TiltDuration);
        }

        private int GetCurrentTiltStartWheelDirection()
        {
            var index = GetCurrentTiltIndex();

            if (index % 2 != 0)
            {
                return -_startWheelDirection;
            }

            return _startWheelDirection;
        }

        /// <summary>
        /// Total turns to travel are the extra full turns plus the destination as a fraction of a
        /// circle, mirrored first for counterclockwise wheels. Circle 0 with destination 258.75 and
        /// 1 turn gives 1 + 258.75/360 = 1.71875.
        /// </summary>
        private float GetAbsoluteRotationsAmount()
        {
            var destinationAngle = GetAngleForRotateDirection(_destinationAngle);
            var rotationAngleFraction = destinationAngle / AdventuresJackpotConfiguration.FullCircleDegrees;
            return rotationAngleFraction + _rotationsCount;
        }

        /// <summary>
        /// Despite the name, this is the cruise speed in turns per second for a trapezoid speed
        /// profile, whose area equals speed × (duration − acceleration/2 − braking/2). With 8000,
        /// 2000 and 3000 ms this gives 1.71875 / 5.5 s = 0.3125 turns/s. The halving is integer
        /// division, so an odd millisecond value loses half a millisecond.
        /// </summary>
        private float GetRelativeAverageSpeed()
        {
            var maximalRelativeRotationsDuration = _rotationDuration - _accelerationDuration / 2 - _brakingDuration / 2;
            return 1 / (maximalRelativeRotationsDuration / GetAbsoluteRotationsAmount()) * MilisecondsInSecond;
        }

        /// <summary>
        /// Turns per second squared needed to reach cruise speed within the acceleration time:
        /// 0.3125 / 2 s = 0.15625, or 0 when there is no acceleration phase.
        /// </summary>
        private float GetAccelerationValue()
        {
            return _accelerationDuration == 0 ? 0 : GetRelativeAverageSpeed() / _accelerationDuration * MilisecondsInSecond;
        }
        
        private float GetBrakingValue()
        {
            return _brakingDuration == 0 ? 0 : GetRelativeAverageSpeed() / _brakingDuration * MilisecondsInSecond;
        }

        private float GetMaximalSpeedDuration()
        {
            return _rotationDuration - _accelerationDuration - _brakingDuration;
        }

        private float GetAccelerationAngle(float accelerationDurationSeconds)
        {
            return GetAccelerationValue() * accelerationDurationSeconds * accelerationDurationSeconds / 2 * AdventuresJackpotConfiguration.FullCircleDegrees;
        }

        /// <summary>
        /// Counts back from the end: the total angle minus the distance still to brake over the
        /// remaining seconds. With 3 s left and the values above, 618.75 − 168.75 = 450 degrees,
        /// the same angle cruising ends on, so the curve has no jump.
        /// </summary>
        private float GetBrakingAngle()
        {
            var brakingDurationSeconds = (_rotationDuration - _fullElapsed) / MilisecondsInSecond;
            var brakingValue = GetBrakingValue() * brakingDurationSeconds * brakingDurationSeconds / 2;
            return GetAbsoluteRotationsAmount() * AdventuresJackpotConfiguration.FullCircleDegrees - brakingValue * AdventuresJackpotConfiguration.FullCircleDegrees;
        }

        private float GetAccelerationTotalAngles()
        {
            // Exact float seconds, matching GetRotationAngle.
            return GetAccelerationAngle(_accelerationDuration / (float) MilisecondsInSecond);
        }

        private float GetBrakingTotalAngles()
        {
            var brakingDuration = _brakingDuration / (float) MilisecondsInSecond;
            return GetBrakingValue() * brakingDuration * brakingDuration / 2 * AdventuresJackpotConfiguration.FullCircleDegrees;
        }

        /// <summary>
        /// Degrees covered at cruise speed, for example 618.75 − 112.5 − 168.75 = 337.5 over 3000
        /// ms, which gives back 0.3125 turns/s in GetMaximalSpeed.
        /// </summary>
        private float GetMaximalSpeedTotalAngles()
        {
            return GetAbsoluteRotationsAmount() * AdventuresJackpotConfiguration.FullCircleDegrees - GetAccelerationTotalAngles() - GetBrakingTotalAngles();
        }

        private float GetMaximalSpeed()
        {
            return GetMaximalSpeedTotalAngles() / AdventuresJackpotConfiguration.FullCircleDegrees / GetMaximalSpeedDuration() * MilisecondsInSecond;
        }

        /// <summary>
        /// Picks the phase by elapsed time. Past the duration it returns the raw destination.
        /// Before the acceleration time it uses a·t²/2, and within the last braking milliseconds it
        /// uses GetBrakingAngle. Otherwise it adds the cruise distance to the full acceleration
        /// arc, which is 112.5 degrees above.
        /// </summary>
        private float GetRotationAngle()
        {
            if (_fullElapsed > _rotationDuration)
            {
                return _destinationAngle;
            }

            if (_fullElapsed < _accelerationDuration)
            {
                var accelerationDurationSeconds = _fullElapsed / MilisecondsInSecond;
                var acceleratedAngle = GetAccelerationAngle(accelerationDurationSeconds);
                return GetAngleForRotateDirection(acceleratedAngle);
            }

            if (_fullElapsed > _rotationDuration - _brakingDuration)
            {
                var brakingAngle = GetBrakingAngle();
                return GetAngleForRotateDirection(brakingAngle);
            }

            var remainder = _fullElapsed - _accelerationDuration;
            var angle = GetMaximalSpeed() * remainder / MilisecondsInSecond * AdventuresJackpotConfiguration.FullCircleDegrees + GetAccelerationTotalAngles();
            return GetAngleForRotateDirection(angle);
        }

        /// <summary>
        /// Any direction other than clockwise mirrors the angle as 360 − angle. Because the total
        /// turns were computed from the mirrored destination, the mirrored end angle still wraps to
        /// the destination: 255 with 2 turns gives 360 − 825 = −465, which wraps to 255.
        /// </summary>
        private float GetAngleForRotateDirection(float angle)
        {
            if (_startWheelDirection != (int) WheelDirection.Clockwise)
            {
                return AdventuresJackpotConfiguration.FullCircleDegrees - angle;
            }

            return angle;
        }

        /// <summary>
        /// Forms a triangle wave per tilt: the shift rises from 0 to the tilt angle over the first
        /// half and falls back over the second. It is then multiplied by the direction value, which
        /// is negated on odd-numbered tilts.
        /// </summary>
        private float GetAngleTiltShift()
        {
            var tiltElapsed = GetCurrentTiltElapsedTime();

            var halfTiltDuration = GetHalfTiltDuration();
            var tiltSide = tiltElapsed <= halfTiltDuration ? 1 : -1; //1 - down, -1 - up
            var tiltFraction = (tiltElapsed <= halfTiltDuration ? tiltElapsed : tiltElapsed - halfTiltDuration) / halfTiltDuration;
            return (tiltSide == 1 ? _tiltAngle * tiltFraction : _tiltAngle - _tiltAngle * tiltFraction) * GetCurrentTiltStartWheelDirection();
        }

        private void FramePulsate(float frameTime)
        {
            _fullElapsed += frameTime;
            HandleRotation();
            HandleTilt();
        }

        private void HandleRotation()
        {
            if (_rotationStop)
            {
                return;
            }

            // The frame that passes the duration snaps to the destination and stops rotation
            // without raising WheelUpdate.
            if (_fullElapsed > _rotationDuration)
            {
                WheelAngle = _destinationAngle;
                _rotationStop = true;
            }
            else
            {
                WheelAngle = GetRotationAngle();
                WheelUpdate(_wheelAngle);
            }
        }

        private void HandleTilt()
        {
            if (_fullElapsed < _rotationDuration)
            {
                return;
            }

            _tiltElapsed = _fullElapsed - _rotationDuration;

            // With the current constants the total tilt time is 0, so this branch runs on the
            // first tilt frame and GetAngleTiltShift is not reached.
            if (_tiltElapsed >= GetTiltsTotalDuration())
            {
                WheelAngle = _destinationAngle;
                // Removing the handler here ends frame updates before AnimationFinished listeners
                // run.
                _framePulse.FramePulsate -= FramePulsate;
                AnimationFinished();
                return;
            }

            var angleTiltShift = GetAngleTiltShift();

            WheelAngle = _destinationAngle + angleTiltShift;
            
            WheelUpdate(_wheelAngle);
        }

        public void Dispose()
        {
            _framePulse.FramePulsate -= FramePulsate;
        }
    }
}

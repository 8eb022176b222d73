/*
 * Drives a wheel's ticker so that it swings while a sector delimiter passes under it and springs
 * back otherwise. On every wheel update the Delimeter is fed the new angle, velocity and time
 * until stop, then asked whether it is in a delimiter. The ticker is then either deflected by the
 * wheel's velocity or restored by a fixed step toward rest. The angle is kept between the maximum
 * deflection and 0, and is mirrored for counter-clockwise spinning.
 */
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using BRITEVEX.CommonViews.Rotation;

namespace BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Behaviors
{
    public class TickerWheelRotationBehavior : IWheelUpdatable
    {
        private readonly Delimeter                    _delimeter;
        private readonly AbstractNode                 _ticker;
        private          float                        _tickerAngle;
        /// <summary>
        /// Scales the wheel velocity into degrees of ticker deflection for each update.
        /// </summary>
        private const    float                        VelocityMultiplier = 10f;
        /// <summary>
        /// The default is negative, so deflection runs from 0 down to this value and the clamp
        /// range is [max deflection, 0].
        /// </summary>
        private readonly float                        _maxTickerDeflectionAngle;
        private readonly float                        _tickerRestoreSpeed;
        private readonly WheelSpinDirection           _wheelSpinDirection;


        public TickerWheelRotationBehavior(
            AbstractNode ticker, int sectorCount, float sectorDelimiterRadius,
            WheelSpinDirection wheelSpinDirection = WheelSpinDirection.Clockwise,
            float maxTickerDeflectionAngle = -28, float tickerRestoreSpeed = 18)
        {
            _ticker = ticker;
            float sectorRange = CircleHelper.GetCirleSectorDegreeRange(sectorCount);
            float centerAngle = CircleHelper.GetCenterDegreeOfSingleSector(sectorCount);

            _maxTickerDeflectionAngle = maxTickerDeflectionAngle;
            _tickerRestoreSpeed = tickerRestoreSpeed;
            _wheelSpinDirection = wheelSpinDirection;

            _delimeter = new Delimeter(sectorRange, centerAngle, sectorDelimiterRadius);
        }

        public void OnWheelUpdate(float angle, float velocity, float timeUntilStop)
        {
            _delimeter.OnWheelUpdate(angle, velocity, timeUntilStop);

            if(_delimeter.IsInDelimeter())
            {
                InDelimeterUpdate(velocity);
            }
            else
            {
                OutDelimeterUpdate();
            }
        }

        private float TickerAngle
        {
            get => _tickerAngle;
            set
            {
                _tickerAngle = value;
                // The stored angle stays in the non-positive range, and only the applied transform
                // angle is flipped for counter-clockwise wheels.
                _ticker.TransformModel.Angle = _tickerAngle * GetWheelDirectionMultiplier();
            }
        }

        private void OutDelimeterUpdate()
        {
            // Each update away from a delimiter adds the restore speed; for example, with defaults
            // -28 goes to -10, and then to 8, which is clamped to 0.
            float restoreAngle = TickerAngle + _tickerRestoreSpeed;
            TickerAngle = MathHelper.Clamp(restoreAngle, _maxTickerDeflectionAngle, 0);
        }

        private void InDelimeterUpdate(float velocity)
        {
            // Faster wheels push the ticker further per update; for example, velocity 1.5 from 0
            // gives -15, then -30, which is clamped to -28.
            float currentAngle = TickerAngle - velocity * VelocityMultiplier;
            TickerAngle = MathHelper.Clamp(currentAngle, _maxTickerDeflectionAngle, 0);
        }

        private int GetWheelDirectionMultiplier()
        {
            return _wheelSpinDirection == WheelSpinDirection.Clockwise ? 1 : -1;
        }
    }
}

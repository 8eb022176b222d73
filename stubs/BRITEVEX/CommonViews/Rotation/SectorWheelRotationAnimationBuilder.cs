// Stand-in for the common views' sector wheel builder (BRITEVEX.CommonViews.Rotation): collects a wheel's settings
// and behaviours and builds its rotation animation.
using System.Collections.Generic;
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts;
using Monosyne.Scene.V3;
using WheelAnimation = BRITEVEX.AnimationActions.SectorWheelRotationAnimation.SectorWheelRotationAnimation;

namespace BRITEVEX.CommonViews.Rotation
{
    public class SectorWheelRotationAnimationBuilder
    {
        private readonly AbstractNode _wheel;
        private readonly int _sectorCount;
        private readonly List<IWheelUpdatable> _updateBehaviors = new List<IWheelUpdatable>();
        private bool _isClockwise = true;
        private float _brakingDurationMultiplier = 3f;
        private float _rotationsBeforeStop = 2f;
        private float _minTotalRotationDuration = 4000f;
        private float _accelerationDuration = 2000f;
        private float _maxVelocity = 0.36f;
        private int _startSectorNumber;

        private SectorWheelRotationAnimationBuilder(AbstractNode wheel, int sectorCount)
        {
            _wheel = wheel;
            _sectorCount = sectorCount;
        }

        public static SectorWheelRotationAnimationBuilder CreateBuilder(AbstractNode wheel, int sectorCount) =>
            new SectorWheelRotationAnimationBuilder(wheel, sectorCount);

        public float BounceDelta { get; private set; }

        public float BounceVelocity { get; private set; }

        public void SetWheelSpinDirection(bool isClockwise) => _isClockwise = isClockwise;
        public void SetBrakingDurationMultiplier(float value) => _brakingDurationMultiplier = value;
        public void SetRotationsBeforeStop(float value) => _rotationsBeforeStop = value;
        public void SetMinTotalRotationDuration(float value) => _minTotalRotationDuration = value;
        public void SetAccelerationDuration(float value) => _accelerationDuration = value;
        public void SetMaxVelocity(float value) => _maxVelocity = value;
        public void SetBounceDelta(float value) => BounceDelta = value;
        public void SetBounceVelocity(float value) => BounceVelocity = value;
        public void SetStartSectorNumber(int sectorIndex) => _startSectorNumber = sectorIndex;
        public void AddUpdateBehavior(IWheelUpdatable behavior) => _updateBehaviors.Add(behavior);

        public WheelAnimation Build() => new WheelAnimation(_wheel, _sectorCount, _isClockwise, _accelerationDuration, _maxVelocity,
            _minTotalRotationDuration, _rotationsBeforeStop, _brakingDurationMultiplier, _startSectorNumber, _updateBehaviors);
    }
}

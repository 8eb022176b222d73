// Stand-in for the animation actions' sector wheel (BRITEVEX.AnimationActions.SectorWheelRotationAnimation): turns a
// wheel node on the game's frame pulse. Start speeds it up to its top speed (degrees per millisecond) over the
// acceleration time; Stop brakes it evenly so that, after the turns before stop, it comes to rest with the sector's
// centre under the pointer (angle 0 with sector 0 under it), not before the minimum total time. Update behaviours
// get the angle, speed and time left on every frame. StartWheel/StopWheelOnSector are the same calls as the art engine
// makes them (the stop's task completes once the wheel rests on the sector); Dispose takes the wheel off the pulse.
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts;
using BRITEVEX.CommonViews.Rotation;
using Monosyne.Scene.V3;

namespace BRITEVEX.AnimationActions.SectorWheelRotationAnimation
{
    public class SectorWheelRotationAnimation : IDisposable
    {
        private TaskCompletionSource<bool> _stopped;
        private readonly AbstractNode _wheel;
        private readonly int _sectorCount;
        private readonly List<IWheelUpdatable> _updateBehaviors;
        private float _velocity;
        private float _spunMs;
        private int _direction = 1;
        private bool _spinning;
        private bool _stopRequested;
        private int _stopSector;
        private bool _braking;
        private float _brakeFrom;
        private float _brakeDistance;
        private float _brakeDuration;
        private float _brakeElapsed;
        private float _brakeStartVelocity;

        public SectorWheelRotationAnimation(AbstractNode wheel, int sectorCount, bool isClockwise, float accelerationDuration,
            float maxVelocity, float minTotalRotationDuration, float rotationsBeforeStop, float brakingDurationMultiplier,
            int startSectorIndex, IEnumerable<IWheelUpdatable> updateBehaviors)
        {
            _wheel = wheel;
            _sectorCount = sectorCount;
            IsClockwise = isClockwise;
            AccelerationDuration = accelerationDuration;
            MaxVelocity = maxVelocity;
            MinTotalRotationDuration = minTotalRotationDuration;
            RotationsBeforeStop = rotationsBeforeStop;
            BrakingDurationMultiplier = brakingDurationMultiplier;
            _updateBehaviors = new List<IWheelUpdatable>(updateBehaviors);
            SectorIndex = startSectorIndex;
            _wheel.TransformModel.Angle = SectorAngle(startSectorIndex);
        }

        public bool IsClockwise { get; }
        public float AccelerationDuration { get; }
        public float MaxVelocity { get; }
        public float MinTotalRotationDuration { get; }
        public float RotationsBeforeStop { get; }
        public float BrakingDurationMultiplier { get; }

        /// <summary>The sector under the pointer once the wheel has stopped.</summary>
        public int SectorIndex { get; private set; }

        public bool IsRotating => _spinning;

        public bool IsStopped => !_spinning;

        public void Start(WheelSpinDirection direction)
        {
            if (_spinning)
                return;
            _direction = direction == WheelSpinDirection.Clockwise ? 1 : -1;
            _spinning = true;
            _stopRequested = false;
            _braking = false;
            _velocity = 0;
            _spunMs = 0;
            _wheel.Game.FramePulse.FramePulsate += OnFrame;
        }

        public void Stop(int sectorIndex)
        {
            if (!_spinning)
                return;
            _stopRequested = true;
            _stopSector = sectorIndex;
        }

        public void StartWheel(WheelSpinDirection direction) => Start(direction);

        /// <summary>Stops the wheel on the sector; the task completes once it rests there (at once when it is not turning).</summary>
        public Task StopWheelOnSector(int sectorIndex)
        {
            if (!_spinning)
                return Task.CompletedTask;
            if (_stopped == null)
                _stopped = new TaskCompletionSource<bool>();
            var stopped = _stopped.Task;
            Stop(sectorIndex);
            return stopped;
        }

        /// <summary>Takes the wheel off the frame pulse where it is; a stop still awaited completes.</summary>
        public void Dispose()
        {
            if (_spinning)
                _wheel.Game.FramePulse.FramePulsate -= OnFrame;
            _spinning = false;
            _braking = false;
            CompleteStop();
        }

        private void CompleteStop()
        {
            var stopped = _stopped;
            _stopped = null;
            stopped?.TrySetResult(true);
        }

        private float SectorAngle(int sectorIndex) => -sectorIndex * CircleHelper.GetCirleSectorDegreeRange(_sectorCount);

        private void OnFrame(float frameTimeMs)
        {
            _spunMs += frameTimeMs;
            var angle = _wheel.TransformModel.Angle;
            float timeUntilStop;
            if (_braking)
            {
                _brakeElapsed = Math.Min(_brakeDuration, _brakeElapsed + frameTimeMs);
                var t = _brakeElapsed;
                var travelled = _brakeStartVelocity * t - _brakeStartVelocity * t * t / (2 * _brakeDuration);
                angle = _brakeFrom + _direction * travelled;
                _velocity = _brakeStartVelocity * (1 - t / _brakeDuration);
                timeUntilStop = _brakeDuration - _brakeElapsed;
            }
            else
            {
                _velocity = AccelerationDuration <= 0 ? MaxVelocity : Math.Min(MaxVelocity, MaxVelocity * _spunMs / AccelerationDuration);
                angle += _direction * _velocity * frameTimeMs;
                timeUntilStop = float.PositiveInfinity;
                if (_stopRequested && _spunMs >= MinTotalRotationDuration && _velocity > 0)
                    BeginBraking(angle);
            }
            _wheel.TransformModel.Angle = angle;
            foreach (var behavior in _updateBehaviors)
                behavior.OnWheelUpdate(angle, _velocity, timeUntilStop);
            if (_braking && _brakeElapsed >= _brakeDuration)
            {
                _wheel.TransformModel.Angle = SectorAngle(_stopSector) + 360f * (float)Math.Round((angle - SectorAngle(_stopSector)) / 360f);
                SectorIndex = _stopSector;
                _spinning = false;
                _braking = false;
                _wheel.Game.FramePulse.FramePulsate -= OnFrame;
                CompleteStop();
            }
        }

        private void BeginBraking(float angle)
        {
            var target = SectorAngle(_stopSector);
            // How far the wheel still turns, in its own direction, to bring the sector under the pointer.
            var toTarget = ((_direction * (target - angle)) % 360f + 360f) % 360f;
            _brakeDistance = RotationsBeforeStop * 360f + toTarget;
            _brakeStartVelocity = _velocity;
            _brakeDuration = 2 * _brakeDistance / _velocity;
            _brakeFrom = angle;
            _brakeElapsed = 0;
            _braking = true;
        }
    }
}

// Stand-in for the animation actions' wheel stop (BRITEVEX.AnimationActions.SectorWheelRotationAnimation): asks the
// wheel to stop on the sector; done when it has.
namespace BRITEVEX.AnimationActions.SectorWheelRotationAnimation
{
    public class WaitStopSectorWheelRotationAction : Monosyne.Actions.Interval.AbstractIntervalAction
    {
        private readonly SectorWheelRotationAnimation _animation;
        private readonly int _sectorIndex;

        public WaitStopSectorWheelRotationAction(SectorWheelRotationAnimation animation, int sectorIndex)
        {
            _animation = animation;
            _sectorIndex = sectorIndex;
        }

        public override void Begin()
        {
            base.Begin();
            _animation.Stop(_sectorIndex);
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime) => _animation.IsStopped;
    }
}

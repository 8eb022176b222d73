// Stand-in for the animation actions' wheel start (BRITEVEX.AnimationActions.SectorWheelRotationAnimation): starts the
// wheel turning in the given direction; done at once.
using BRITEVEX.CommonViews.Rotation;

namespace BRITEVEX.AnimationActions.SectorWheelRotationAnimation
{
    public class StartSectorWheelRotationAction : Monosyne.Actions.Interval.AbstractIntervalAction
    {
        private readonly SectorWheelRotationAnimation _animation;
        private readonly WheelSpinDirection _direction;

        public StartSectorWheelRotationAction(SectorWheelRotationAnimation animation, WheelSpinDirection direction)
        {
            _animation = animation;
            _direction = direction;
        }

        public override void Begin()
        {
            base.Begin();
            _animation.Start(_direction);
        }
    }
}

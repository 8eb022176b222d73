/*
 * Waits for the given duration by building an empty interval action with that duration, which
 * BaseAction steps until it is done.
 */
namespace BRITEVEX.AnimationActions
{
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;

    public class DelayAction : BaseAction
    {
        private readonly float _duration;

        public DelayAction(float duration)
        {
            _duration = duration;
        }

        protected override AbstractIntervalAction Build()
        {
            return new EmptyIntervalAction(0).WithDuration(_duration);
        }
    }
}

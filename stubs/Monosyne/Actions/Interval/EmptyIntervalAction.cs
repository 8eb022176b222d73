// Stand-in for the Monosyne engine's empty action: does nothing for its duration.
namespace Monosyne.Actions.Interval
{
    public class EmptyIntervalAction : AbstractIntervalAction
    {
        public EmptyIntervalAction(float durationInMilliseconds = 0)
        {
            DurationInMilliseconds = durationInMilliseconds;
        }
    }
}

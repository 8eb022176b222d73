// Stand-in written from the program's callers: ReelsEngine.BaseGame.ActionPlans.ActionPlans is used here but not held by this program.

namespace ReelsEngine.BaseGame.ActionPlans
{
    public partial class ActionPlans
    {
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction Delay(dynamic noWinDelay) => default;
    }
}

// Stand-in written from the program's callers: Monosyne.Actions.TimedIntervalAction is used here but not held by this program.

namespace Monosyne.Actions
{
    public partial class TimedIntervalAction
    {
        public TimedIntervalAction() { }
        public virtual dynamic End { get; set; }
        public TimedIntervalAction(dynamic baseAction, float defaultDuration) { }
    }
}

// Stand-in written from the program's callers: Monosyne.Actions.Interval.DisposeResourceAction is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class DisposeResourceAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public DisposeResourceAction() { }
        public DisposeResourceAction(global::BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.ResourceReference scatterReveal) { }
    }
}

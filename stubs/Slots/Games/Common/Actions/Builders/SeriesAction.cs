// Stand-in written from the program's callers: Slots.Games.Common.Actions.Builders.SeriesAction is used here but not held by this program.

namespace Slots.Games.Common.Actions.Builders
{
    public partial class SeriesAction
    {
        public SeriesAction() { }
        public SeriesAction(dynamic arg0, dynamic arg1) { }
        public SeriesAction(dynamic arg0, dynamic arg1, dynamic arg2) { }
        public SeriesAction(global::BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction.StartFeatureAction arg0, dynamic arg1, dynamic arg2, dynamic arg3) { }
    }
}

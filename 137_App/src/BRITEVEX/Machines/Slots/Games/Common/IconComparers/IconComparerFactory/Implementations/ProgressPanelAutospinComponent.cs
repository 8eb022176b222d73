// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.ProgressPanelAutospinComponent is used here but not held by this program.
// Machine 348 puts it in the autospin component's place, so it is of that kind (internal as its base is).

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    internal partial class ProgressPanelAutospinComponent : global::BRITEVEX.Machines.Slots.Components.Autospins.AutospinComponent
    {
        public ProgressPanelAutospinComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Analytics.RenvatraAnalytics analytics)
            : base(machinesEventAggregator, analytics) { }
    }
}

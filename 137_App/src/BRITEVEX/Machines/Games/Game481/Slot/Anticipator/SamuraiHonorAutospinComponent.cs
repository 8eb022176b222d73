// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorAutospinComponent is used here but not held by this program.
// Machine 481 puts it in the autospin component's place, so it is of that kind (internal as its base is).

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    internal partial class SamuraiHonorAutospinComponent : global::BRITEVEX.Machines.Slots.Components.Autospins.AutospinComponent
    {
        public SamuraiHonorAutospinComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Analytics.RenvatraAnalytics analytics)
            : base(machinesEventAggregator, analytics) { }
    }
}

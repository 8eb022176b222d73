// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.ActionPlanBuilders.EnchantedOzAutospinComponent is used here but not held by this program.
// Machine 289 puts it in the autospin component's place, so it is of that kind (internal as its base is).

namespace BRITEVEX.Machines.Slots.Components.ActionPlanBuilders
{
    internal partial class EnchantedOzAutospinComponent : global::BRITEVEX.Machines.Slots.Components.Autospins.AutospinComponent
    {
        public EnchantedOzAutospinComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Analytics.RenvatraAnalytics analytics)
            : base(machinesEventAggregator, analytics) { }
    }
}

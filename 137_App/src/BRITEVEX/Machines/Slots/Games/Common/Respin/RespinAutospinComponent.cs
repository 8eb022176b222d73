// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Respin.RespinAutospinComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Respin
{
    internal partial class RespinAutospinComponent : global::BRITEVEX.Machines.Slots.Components.Autospins.AutospinComponent
    {
        public RespinAutospinComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Analytics.RenvatraAnalytics analytics) : base(machinesEventAggregator, analytics) { }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotFeatureBuilderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotFeatureBuilderComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual void WithAnalyzeOnEvents(string arg0, string arg1) { }
        public virtual void WithFeatureSets(global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore[] arg0) { }
    }
}

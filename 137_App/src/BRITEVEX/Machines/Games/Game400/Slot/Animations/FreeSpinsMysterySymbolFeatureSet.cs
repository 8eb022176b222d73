// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game400.Slot.Animations.FreeSpinsMysterySymbolFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game400.Slot.Animations
{
    public partial class FreeSpinsMysterySymbolFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public FreeSpinsMysterySymbolFeatureSet() { }
        public FreeSpinsMysterySymbolFeatureSet(dynamic mysteryTriggerFeatureIds) { }
    }
}

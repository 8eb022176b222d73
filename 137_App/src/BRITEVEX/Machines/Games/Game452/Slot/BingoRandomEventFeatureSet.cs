// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game452.Slot.BingoRandomEventFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game452.Slot
{
    public partial class BingoRandomEventFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        // The builder finds its sets by id; no caller names this one's (ours).
        public override string Id => "BingoRandomEvent";
    }
}

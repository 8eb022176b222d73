// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game452.Slot.BingorillaJackpotIndicationFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game452.Slot
{
    public partial class BingorillaJackpotIndicationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        // The builder finds its sets by id; no caller names this one's (ours).
        public override string Id => "BingorillaJackpotIndication";
        public BingorillaJackpotIndicationFeatureSet() { }
        public BingorillaJackpotIndicationFeatureSet(int arg0, dynamic jackpotIds, string arg2) { }
    }
}

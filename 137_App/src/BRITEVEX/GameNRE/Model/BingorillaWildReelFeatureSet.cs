// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.BingorillaWildReelFeatureSet is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class BingorillaWildReelFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        // The builder finds its sets by id; no caller names this one's (ours).
        public override string Id => "BingorillaWildReel";
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game474.AnimationComponents.TwoDragonsRapidFireReelWinLinesFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game474.AnimationComponents
{
    public partial class TwoDragonsRapidFireReelWinLinesFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public TwoDragonsRapidFireReelWinLinesFeatureSet() { }
        public TwoDragonsRapidFireReelWinLinesFeatureSet(dynamic winLinesMapping) { }
    }
}

// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context.IAceChallengeProgressFeatureBuilder is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context
{
    public partial interface IAceChallengeProgressFeatureBuilder
    {
    }
}

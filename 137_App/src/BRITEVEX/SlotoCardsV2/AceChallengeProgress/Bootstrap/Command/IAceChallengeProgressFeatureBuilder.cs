// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.AceChallengeProgress.Bootstrap.Command.IAceChallengeProgressFeatureBuilder is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Bootstrap.Command
{
    public partial interface IAceChallengeProgressFeatureBuilder
    {
        global::BRITEVEX.Viper.HierarchicalContainer<global::BRITEVEX.Viper.PresenterBase> BuildFeature(global::BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context.AceChallengeProgressContext context, bool arg1);
    }
}

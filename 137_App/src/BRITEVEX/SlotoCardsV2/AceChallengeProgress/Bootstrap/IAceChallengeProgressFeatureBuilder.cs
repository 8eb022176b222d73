using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Bootstrap
{
    /// <summary>
    /// Builds the ace challenge progress feature (its presentation) for a context.
    /// </summary>
    public interface IAceChallengeProgressFeatureBuilder
    {
        PresentationRoot BuildFeature(AceChallengeProgressContext context, bool immediately);
    }
}

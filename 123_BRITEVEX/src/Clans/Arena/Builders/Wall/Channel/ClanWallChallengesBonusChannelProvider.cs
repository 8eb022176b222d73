/*
 * Supplies the CHALLENGES_BONUS channel on the Challenges tab with a true flag, only while the
 * ClanChallenges feature is enabled.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public class ClanWallChallengesBonusChannelProvider : IClanWallChannelProvider
    {
        private readonly IFeatureProvider _featureProvider;

        public ClanWallChallengesBonusChannelProvider(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        public bool CanProvide(IClanWallChannelProviderParameters parameters)
        {
            // Role and clan type are ignored. This is the same check the CHALLENGES provider
            // makes, so the two channels appear or vanish together.
            return _featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanChallenges);
        }

        public IWallChannelModel Provide()
        {
            return new WallChannelModel("CHALLENGES_BONUS", WallTab.Challenges,
                true);
        }
    }
}

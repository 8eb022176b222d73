/*
 * Supplies the CHALLENGES channel on the Challenges tab with a true flag, only while the
 * ClanChallenges feature is enabled.
 */
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public class ClanWallChallengesChannelProvider : IClanWallChannelProvider
    {
        private readonly IFeatureProvider _featureProvider;

        public ClanWallChallengesChannelProvider(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        public bool CanProvide(IClanWallChannelProviderParameters parameters)
        {
            // The parameters are not read; only the feature flag decides, whatever the user's role
            // or clan type.
            return _featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanChallenges);
        }

        public IWallChannelModel Provide()
        {
            return new WallChannelModel("CHALLENGES", WallTab.Challenges,
                true);
        }
    }
}

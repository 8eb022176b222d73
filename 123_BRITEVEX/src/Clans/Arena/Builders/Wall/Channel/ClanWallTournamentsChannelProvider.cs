/*
 * Supplies the TOURNAMENTS channel with a true flag. It sits on the Challenges tab, not a tab of
 * its own.
 */
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public class ClanWallTournamentsChannelProvider : IClanWallChannelProvider
    {
        private readonly IFeatureProvider _featureProvider;

        public ClanWallTournamentsChannelProvider(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        public bool CanProvide(IClanWallChannelProviderParameters parameters)
        {
            // Only the ClanTournaments feature flag decides; role and clan type are ignored.
            return _featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanTournaments);
        }

        public IWallChannelModel Provide()
        {
            return new WallChannelModel("TOURNAMENTS", WallTab.Challenges, true);
        }
    }
}

/*
 * Supplies the CLANS_MASCOT channel on the Mascots tab with a true flag.
 */
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public class ClanWallMascotChannelProvider : IClanWallChannelProvider
    {
        private readonly IFeatureProvider _featureProvider;

        public ClanWallMascotChannelProvider(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        public bool CanProvide(IClanWallChannelProviderParameters parameters)
        {
            // Only the ClanMascot feature flag decides; the role and clan type in the parameters
            // are not consulted.
            return _featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanMascot);
        }

        public IWallChannelModel Provide()
        {
            return new WallChannelModel("CLANS_MASCOT", WallTab.Mascots, true);
        }
    }
}

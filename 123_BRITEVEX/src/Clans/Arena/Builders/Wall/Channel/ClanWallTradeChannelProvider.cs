/*
 * Supplies the TRADE channel on the Requests tab with a true flag, gated by the WallTrade feature
 * alone.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public class ClanWallTradeChannelProvider : IClanWallChannelProvider
    {
        private readonly IFeatureProvider _featureProvider;

        public ClanWallTradeChannelProvider(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        public bool CanProvide(IClanWallChannelProviderParameters parameters)
        {
            // WallTrade is also the base condition for the pick-game and snake trade channels.
            return _featureProvider.IsFeatureIdEnabled(GameFeatureString.WallTrade);
        }

        public IWallChannelModel Provide()
        {
            return new WallChannelModel("TRADE", WallTab.Requests, true);
        }
    }
}

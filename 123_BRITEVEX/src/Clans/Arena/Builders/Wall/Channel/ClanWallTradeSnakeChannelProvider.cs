/*
 * Supplies the TRADE_SNL channel on the Requests tab with a true flag.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public class ClanWallTradeSnakeChannelProvider : IClanWallChannelProvider
    {
        private readonly IFeatureProvider _featureProvider;

        public ClanWallTradeSnakeChannelProvider(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        public bool CanProvide(IClanWallChannelProviderParameters parameters)
        {
            // Both WallTrade and WallTradeSnake must be enabled; if either one is off, the channel
            // is left out.
            return _featureProvider.IsFeatureIdEnabled(GameFeatureString.WallTrade)
                   && _featureProvider.IsFeatureIdEnabled(GameFeatureString.WallTradeSnake);
        }

        public IWallChannelModel Provide()
        {
            return new WallChannelModel("TRADE_SNL", WallTab.Requests, true);
        }
    }
}

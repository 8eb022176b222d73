/*
 * Supplies the TRADE_PICK_GAME channel on the Requests tab with a true flag.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public class ClanWallTradePickGameChannelProvider : IClanWallChannelProvider
    {
        private readonly IFeatureProvider _featureProvider;

        public ClanWallTradePickGameChannelProvider(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        public bool CanProvide(IClanWallChannelProviderParameters parameters)
        {
            // WallTrade must be on, plus at least one of WallTradeBlastGame or WallTradeDoorsGame.
            // For example, WallTrade on, Blast off and Doors on gives true, while WallTrade off
            // gives false whatever the other two are.
            return _featureProvider.IsFeatureIdEnabled(GameFeatureString.WallTrade)
                && (_featureProvider.IsFeatureIdEnabled(GameFeatureString.WallTradeBlastGame)
                || _featureProvider.IsFeatureIdEnabled(GameFeatureString.WallTradeDoorsGame));
        }

        public IWallChannelModel Provide()
        {
            return new WallChannelModel("TRADE_PICK_GAME", WallTab.Requests, true);
        }
    }
}

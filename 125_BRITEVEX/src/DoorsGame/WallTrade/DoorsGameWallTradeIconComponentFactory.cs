/*
 * Registers the doors game with the wall trade system and hands out a new icon component on each
 * request, each one sharing the same game instance and image loader.
 */
using SF.Common.UI;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;

namespace BRITEVEX.DoorsGame.WallTrade
{
    public class DoorsGameWallTradeIconComponentFactory : IWallTradeIconComponentFactory, IWallTradeFeatureProvider
    {
        private readonly SF.Common.Network.IWebImageLoader _loader;
        private readonly Monosyne.Game _game;
        public GameFeature Feature => GameFeature.DOORS_GAME;
        public DoorsGameWallTradeIconComponentFactory(Monosyne.Game game, SF.Common.Network.IWebImageLoader loader)
        {
            _loader = loader;
            _game = game;
        }

        /// <summary>
        /// Returns a fresh component each time, so each caller owns and must dispose its own
        /// instance.
        /// </summary>
        public IWallTradeFeatureIconComponent CreateIconComponent()
        {
            return new DoorsGameTradeFeatureIconComponent(_game, _loader);
        }
    }
}

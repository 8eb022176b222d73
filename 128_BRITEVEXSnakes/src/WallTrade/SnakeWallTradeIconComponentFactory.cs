/*
 * Creates snakes wall trade icon components for the snl feature and passes each one the game and
 * web image loader this factory was built with.
 */
using Monosyne;
using SF.Common.Network;
using SF.Common.Utils;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Snakes.WallTrade
{
    public class SnakeWallTradeIconComponentFactory : IWallTradeIconComponentFactory, IWallTradeFeatureProvider
    {
        private readonly Game _game;
        private readonly IWebImageLoader _loader;

        public SnakeWallTradeIconComponentFactory(Game game, IWebImageLoader loader)
        {
            _game = game;
            _loader = loader;
        }

        /// <summary>
        /// Each call returns a new component. The component is IDisposable, so the caller must
        /// dispose it.
        /// </summary>
        public IWallTradeFeatureIconComponent CreateIconComponent()
        {
            return new SnakeTradeFeatureIconComponent(_game, _loader);
        }

        public GameFeature Feature => GameFeature.snl;
    }
}

/*
 * Builds Blast Game wall trade icon components, giving each new component the game and image
 * loader passed to this factory, and reports BlastGame as the feature it serves.
 */
using SF.Common.Network;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;

namespace BRITEVEX.BlastGame.WallTrade
{
    public class BlastGameWallTradeIconComponentFactory : IWallTradeIconComponentFactory, IWallTradeFeatureProvider
    {
        private readonly Monosyne.Game _game;
        private readonly IWebImageLoader _loader;

        public BlastGameWallTradeIconComponentFactory(Monosyne.Game game, IWebImageLoader loader)
        {
            _game = game;
            _loader = loader;
        }
        
        /// <summary>
        /// Returns a new instance on every call and keeps no reference to it, so disposing the
        /// component is left to the caller.
        /// </summary>
        public IWallTradeFeatureIconComponent CreateIconComponent()
        {
            return new BlastGameTradeFeatureIconComponent(_game, _loader);
        }

        public GameFeature Feature => GameFeature.BlastGame;
    }
}

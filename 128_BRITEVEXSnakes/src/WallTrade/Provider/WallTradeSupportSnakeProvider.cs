/*
 * Reports whether snakes wall trade is available and gives its asset tag and display name.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;

namespace BRITEVEX.Snakes.WallTrade.Provider
{
    public class WallTradeSupportSnakeProvider : IWallTradeSupportFeatureProvider
    {
        private readonly IFeatureProvider _featureProvider;

        public GameFeature Feature => GameFeature.snl;

        public string AssetsTag => "wall_main";

        public string Name => GameFeature.snl.ToString();

        public WallTradeSupportSnakeProvider(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// True only when the snl segment, general wall trade and snakes wall trade are all
        /// enabled; checking stops at the first false one.
        /// </summary>
        public bool IsEnable()
        {
            return _featureProvider.IsSegmentIdEnabled(GameFeature.snl) &&
                   _featureProvider.IsFeatureIdEnabled(GameFeatureString.WallTrade) &&
                   _featureProvider.IsFeatureIdEnabled(GameFeatureString.WallTradeSnake);
        }
    }
}

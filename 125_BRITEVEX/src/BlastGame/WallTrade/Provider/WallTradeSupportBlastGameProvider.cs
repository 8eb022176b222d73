/*
 * Reports whether wall trade support for Blast Game is switched on, and gives the fixed feature,
 * assets tag and name for that support.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;

namespace BRITEVEX.BlastGame.WallTrade.Provider
{
    public class WallTradeSupportBlastGameProvider : IWallTradeSupportFeatureProvider
    {
        private readonly IFeatureProvider _featureProvider;
        
        public GameFeature Feature => GameFeature.BlastGame;
        
        public string AssetsTag => "wall_main";
        
        public string Name => "blast";

        public WallTradeSupportBlastGameProvider(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// All three flags must be on: the BlastGame segment, general wall trade, and Blast Game
        /// wall trade; if any one is off, the result is false.
        /// </summary>
        public bool IsEnable()
        {
            return _featureProvider.IsSegmentIdEnabled(GameFeature.BlastGame) &&
                   _featureProvider.IsFeatureIdEnabled(GameFeatureString.WallTrade) &&          
                   _featureProvider.IsFeatureIdEnabled(GameFeatureString.WallTradeBlastGame);
        }
    }
}

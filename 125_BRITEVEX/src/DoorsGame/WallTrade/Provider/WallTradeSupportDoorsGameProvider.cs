/*
 * Describes the doors game as a wall trade feature with fixed identifiers for its feature, asset
 * tag and name. It reports the feature as enabled only when three separate flags from the feature
 * provider are all on.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;
using JetBrains.Annotations;
using SF.Common.UI;
using Monosyne.Content;
using BRITEVEX.Collections.Api;
using SF.Common.View;
using Monosyne.Scene.V3;

namespace BRITEVEX.DoorsGame.WallTrade.Provider
{
    [UsedImplicitly]
    public class WallTradeSupportDoorsGameProvider : IWallTradeSupportFeatureProvider
    {
        #region IWallTradeSupportFeatureProvider
        
        public GameFeature Feature => GameFeature.DoorsGame;
        
        public string AssetsTag => "wall_main";
        
        public string Name => "doors";
        
        #endregion


        private readonly IFeatureProvider _featureProvider;

        public WallTradeSupportDoorsGameProvider(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }
        
        /// <summary>
        /// Requires the doors game segment, general wall trade and doors-game wall trade to all be
        /// enabled. The &amp;&amp; operator short-circuits, so later checks are skipped once one
        /// returns false.
        /// </summary>
        public bool IsEnable()
        {
            return _featureProvider.IsSegmentIdEnabled(GameFeature.DoorsGame) &&
                   _featureProvider.IsFeatureIdEnabled(GameFeatureString.WallTrade) &&
                   _featureProvider.IsFeatureIdEnabled(GameFeatureString.WallTradeDoorsGame);
        }
    }
}

/*
 * Reports SlotoCards as a wall trade feature with a fixed name and assets tag; IsEnable is true
 * only when the wall trade feature and the SlotoCards segment are both enabled.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;

namespace BRITEVEX.SlotoCards.WallTrade.Provider
{
    public class WallTradeSupportSlotoCardsProvider 
        : IWallTradeSupportFeatureProvider
    {
        private readonly IFeatureProvider _featureProvider;

        public GameFeature Feature => GameFeature.SlotoCards;

        public string AssetsTag => "collectibles_popups";

        public string Name => "slotocards";

        public WallTradeSupportSlotoCardsProvider(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        public bool IsEnable()
        {
            return _featureProvider.IsFeatureIdEnabled(GameFeatureString.WallTrade) && _featureProvider.IsSegmentIdEnabled(GameFeature.SlotoCards);
        }
    }
}

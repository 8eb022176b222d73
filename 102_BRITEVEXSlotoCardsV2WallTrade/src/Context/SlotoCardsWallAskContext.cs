/*
 * Holds the ask model info and view context passed by the open command; both are set once in the
 * constructor and never changed.
 */
using SF.Common.UI;
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Context
{
    public class SlotoCardsWallAskContext : ISlotoCardsWallAskContext
    {
        public IFeatureAskModelInfo FeatureAskModelInfo { get; }
        public IViewContext ViewContext { get; }

        public SlotoCardsWallAskContext(IFeatureAskModelInfo featureAskModelInfo, IViewContext viewContext)
        {
            FeatureAskModelInfo = featureAskModelInfo;
            ViewContext = viewContext;
        }
    }
}

/*
 * Gives the screen's container the ask model info and view context it was opened with.
 */
using SF.Common.UI;
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Context
{
    public interface ISlotoCardsWallAskContext
    {
        IFeatureAskModelInfo FeatureAskModelInfo { get; }
        IViewContext ViewContext { get; }
    }
}

/*
 * Builds a milestone item view from trail milestone view data and its prize config.
 */
using BRITEVEX.XHunt.Arena.View.Data;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Arena.View.Utils
{
    public interface IXHuntMilestoneItemViewFactory
    {
        XHuntMilestoneItemView Create(TrailMilestoneViewData data, XHuntChaseMilestonePrizeConfig prize);
    }
}

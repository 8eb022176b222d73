/*
 * Holds a nullable map from bundle SKU unit to icon data; XHuntMilestoneItemViewFactory looks up
 * the prize's chosen SKU here.
 */
using System.Collections.Generic;
using BRITEVEX.Bundles.API.Model;
using XLog;

namespace BRITEVEX.XHunt.Arena.View.Data
{
    public class TrailMilestoneIconViewDataContainer
    {
        public TrailMilestoneIconViewDataContainer(Dictionary<BundleSkuUnitModel, TrailMilestoneIconViewData?>? data)
        {
            Data = data;
        }

        public Dictionary<BundleSkuUnitModel, TrailMilestoneIconViewData?>? Data { get; }
    }
}

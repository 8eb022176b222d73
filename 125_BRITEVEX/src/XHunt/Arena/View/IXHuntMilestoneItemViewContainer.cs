/*
 * Groups the item views of one milestone together with its scene node.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace BRITEVEX.XHunt.Arena.View
{
    public interface IXHuntMilestoneItemViewContainer
    {
        List<IXHuntMilestoneItemView> MilestoneItemViews { get; }
        AbstractNode Node { get; }
    }
}

/*
 * Declares a holder that adds and removes the rewards scroll node and its tooltip node.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll
{
    public interface IDashesBarScrollHolder
    {
        void AddDashesBarScrollView(AbstractNode view);
        void RemoveDashesBarScrollView();
        void AddDashesBarScrollTooltipView(AbstractNode view);
        void RemoveDashesBarScrollTooltipView();
    }
}

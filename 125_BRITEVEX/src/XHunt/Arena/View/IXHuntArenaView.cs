/*
 * Arena root content view with a boolean result; it exposes milestones, header and bottom panel
 * sub-views, a coins node, a frame pulse and a lock switch.
 */
using SF.Common.Navigation;
using SF.Common.UI;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.XHunt.Arena.View
{
    public interface IXHuntArenaView : IContentViewWithResult<bool, AbstractNode>
    {
        IXHuntArenaMilestonesView Milestones { get; }
        IXHuntArenaHeaderView Header { get; }
        IXHuntArenaBottomPanelView BottomPanel { get; }
        ContainerNode CoinsNode { get; }

        void SetLocked(bool locked);
        IFramePulse FramePulse { get; }
    }
}

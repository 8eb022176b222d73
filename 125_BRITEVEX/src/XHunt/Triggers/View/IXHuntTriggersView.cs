/*
 * Triggers screen view that returns a bool result, exposes its scroll, header and bottom panel
 * sub-views, and takes a background sprite.
 */
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using SF.Common.UI;
using BRITEVEX.XHunt.Arena.View;

namespace BRITEVEX.XHunt.Triggers.View
{
public interface IXHuntTriggersView : IContentViewWithResult<bool, AbstractNode>
{
IXHuntTriggersScrollView TriggersScroll { get; }

IXHuntArenaHeaderView Header { get; }

IXHuntTriggersBottomPanelView BottomPanel { get; }

void SetBackground(SpriteFrameSheet sprite);
}
}

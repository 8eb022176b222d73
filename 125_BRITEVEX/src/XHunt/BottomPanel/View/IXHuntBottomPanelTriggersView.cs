/*
 * Triggers part of the bottom panel: it raises a go-to-triggers click, sets its background and
 * inherits the button state update.
 */
using System;
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.BottomPanel.View
{
    public interface IXHuntBottomPanelTriggersView: IXHuntBottomPanelUpdateView
    {
        event Action GoToTriggersClicked;

        void SetTriggersBg(SpriteFrameSheet sprite);
    }
}

/*
 * Buy part of the bottom panel: it raises a buy click, sets the activate background and text
 * sprites, and inherits the button state update.
 */
using System;
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.BottomPanel.View
{
    public interface IXHuntBottomPanelBuyView: IXHuntBottomPanelUpdateView
    {
        event Action BuySlotoPassClicked;

        void SetActivateBg(SpriteFrameSheet sprite);
        void SetActivateText(SpriteFrameSheet sprite);
    }
}

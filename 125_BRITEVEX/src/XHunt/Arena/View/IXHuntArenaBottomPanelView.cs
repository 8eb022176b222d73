/*
 * Arena bottom panel view that merges the buy, update and triggers views and adds a hunt
 * indication icon and an active toggle; the update view is also reached through the buy and
 * triggers views.
 */
using Monosyne;
using Monosyne.Sprite;
using BRITEVEX.XHunt.BottomPanel.View;

namespace BRITEVEX.XHunt.Arena.View
{
    public interface IXHuntArenaBottomPanelView: IXHuntBottomPanelBuyView, IXHuntBottomPanelUpdateView, IXHuntBottomPanelTriggersView
    {
        void SetHuntIndication(SpriteFrameSheet icon);
        void SetActive(bool active);
    }
}

/*
 * Triggers bottom panel view that combines the buy, update and arena panel roles and adds a Closed
 * event and a hunt indication icon.
 */
using Monosyne.Sprite;
using BRITEVEX.XHunt.BottomPanel.View;
using System;

namespace BRITEVEX.XHunt.Triggers.View
{
public interface IXHuntTriggersBottomPanelView : IXHuntBottomPanelBuyView, IXHuntBottomPanelUpdateView, IXHuntBottomPanelArenaView
{
event Action Closed;

void SetHuntIndication(SpriteFrameSheet icon);
}
}

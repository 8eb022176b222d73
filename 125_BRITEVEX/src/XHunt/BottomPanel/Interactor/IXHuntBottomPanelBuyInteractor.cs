/*
 * Supplies the activate button icon and text icon, whether a pass is held, the trigger and payment
 * screen flags, and whether payment opens on init.
 */
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.BottomPanel.Interactor
{
    internal interface IXHuntBottomPanelBuyInteractor
    {
        SpriteFrameSheet ActivateButtonIcon { get; }
        SpriteFrameSheet ActivateButtonTextIcon { get; }
        bool HasPass { get; }
        bool ShowTriggerScreen { get; }
        bool ShowPaymentScreen { get; }
        bool OpenPaymentOnInit { get; }
    }
}

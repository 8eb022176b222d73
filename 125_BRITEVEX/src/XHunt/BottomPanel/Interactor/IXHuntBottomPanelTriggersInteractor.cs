/*
 * Supplies the triggers button icon, the pass flag, whether triggers open on init, and the trigger
 * and payment screen flags.
 */
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.BottomPanel.Interactor
{
    internal interface IXHuntBottomPanelTriggersInteractor
    {
        SpriteFrameSheet TriggerButtonIcon { get; }
        bool HasPass { get; }
        bool OpenTriggersOnInit { get; }
        bool ShowTriggerScreen { get; }
        bool ShowPaymentScreen { get; }
    }
}

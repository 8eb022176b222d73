/*
 * Supplies the arena bottom panel with the hunt icon, whether a pass is held, and whether the
 * trigger or payment screens should show.
 */
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.Arena.Interactor
{
    internal interface IXHuntArenaBottomInteractor
    {
        SpriteFrameSheet HuntIcon { get; }
        bool HasPass { get; }
        bool ShowTriggerScreen { get; }
        bool ShowPaymentScreen { get; }
    }
}

/*
 * Read-only state for the triggers bottom panel: the hunt icon, whether a pass is held, and which
 * screens to show.
 */
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.Triggers.Interactor
{
internal interface IXHuntTriggersBottomInteractor
{
SpriteFrameSheet HuntIcon { get; }

bool HasPass { get; }

bool ShowTriggerScreen { get; }

bool ShowPaymentScreen { get; }
}
}

// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Composite.ShowPopupInCustomOrderEvent is used here but not held by this program.
// The slot event that asks the postponed popups to be shown now, in their custom order.

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    public class ShowPopupInCustomOrderEvent : global::Core.Controllers.Infra.Events.IEvent
    {
    }
}

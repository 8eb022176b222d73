// Stand-in for the slot's event dispatcher (BRITEVEX.SlotEventDispatcher): slot events go down to the slot's handlers
// (Dispatch) or up from the slot to the controllers above it (Bubble).
using Core.Controllers.Infra.Events;

namespace BRITEVEX.SlotEventDispatcher
{
    public interface ISlotEventDispatcher
    {
        void Dispatch(IEvent e);

        void Bubble(IEvent e);
    }
}

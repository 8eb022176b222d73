// Stand-in for the slot's event dispatcher (BRITEVEX.SlotEventDispatcher): slot events go to the slot's handlers.
using Core.Controllers.Infra.Events;

namespace BRITEVEX.SlotEventDispatcher
{
    public interface ISlotEventDispatcher
    {
        void Dispatch(IEvent e);

        /// <summary>The event goes up from the slot to the controllers above it.</summary>
        void Bubble(IEvent e);
    }
}

// Written from the program's callers: BRITEVEX.Contracts.Property.SlotCompositeEventDispatcher is used here but not held by this program.
// The slot screen's event dispatcher: a slot event dispatched goes down to the slot's components (the composite
// controller's children); one bubbled goes up from the slot to the controllers above it.
using Core.Controllers.Infra.Events;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Contracts.Property
{
    public class SlotCompositeEventDispatcher : ISlotEventDispatcher
    {
        private global::BRITEVEX.Machine.SSFF.SlotCompositeController _controller;

        public SlotCompositeEventDispatcher(global::BRITEVEX.Machine.SSFF.SlotCompositeController controller)
        {
            _controller = controller;
        }

        public void Dispatch(IEvent e)
        {
            _controller?.DispatchDivingEvent(e);
        }

        public void Bubble(IEvent e)
        {
            _controller?.DispatchBubblingEvent(e);
        }

        public void Dispose()
        {
            _controller = null;
        }
    }
}

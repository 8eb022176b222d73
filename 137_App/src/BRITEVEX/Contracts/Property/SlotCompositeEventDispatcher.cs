// Written from the program's callers: BRITEVEX.Contracts.Property.SlotCompositeEventDispatcher, the slot's event dispatcher of a
// machine's composite controller: an event dispatched dives from the controller into its children, one bubbled goes up through
// its parents; once disposed it sends nothing.
using System;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machine.SSFF;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Contracts.Property
{
    public class SlotCompositeEventDispatcher : ISlotEventDispatcher, IDisposable
    {
        private SlotCompositeController _controller;

        public SlotCompositeEventDispatcher(SlotCompositeController controller)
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

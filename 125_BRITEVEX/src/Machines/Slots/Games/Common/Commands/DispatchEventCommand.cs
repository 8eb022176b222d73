/*
 * Dispatches one stored event through the slot event dispatcher when executed.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using Core.Controllers.Infra.Events;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
	public class DispatchEventCommand : ICommand
	{
		private readonly ISlotEventDispatcher _slotEventDispatcher;
		private readonly IEvent _event;

		public DispatchEventCommand(ISlotEventDispatcher slotEventDispatcher, IEvent eevent)
		{
			_slotEventDispatcher = slotEventDispatcher;
			_event = eevent;
		}

		public void Execute()
		{
			// The same event instance is dispatched on each Execute.
			_slotEventDispatcher.Dispatch(_event);
		}
	}
}

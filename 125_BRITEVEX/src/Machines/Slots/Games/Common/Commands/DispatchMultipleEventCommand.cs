/*
 * Dispatches a fixed list of events through the slot event dispatcher, one after another.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using Core.Controllers.Infra.Events;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
	public class DispatchMultipleEventCommand : ICommand
	{
		private readonly ISlotEventDispatcher _slotEventDispatcher;
		private readonly IEvent[] _events;

		public DispatchMultipleEventCommand(ISlotEventDispatcher slotEventDispatcher, params IEvent[] events)
		{
			_slotEventDispatcher = slotEventDispatcher;
			_events = events;
		}

		public void Execute()
		{
			// Events go out in argument order. An empty list dispatches nothing.
			foreach(var e in _events)
			{
				_slotEventDispatcher.Dispatch(e);
			}
		}
	}
}

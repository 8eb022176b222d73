/*
 * Builds a lobby-opening event for a stored destination and hands it to the slot event dispatcher
 * when executed.
 */
using BRITEVEX.Contracts.Arena;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
	public class BackToLobbyCommand : ICommand
	{
		private readonly ISlotEventDispatcher _slotEventDispatcher;
		private readonly ArenaDestination _arenaDestination;

		/// <summary>
		/// The destination defaults to ArenaDestination.None when the caller does not pass one.
		/// </summary>
		public BackToLobbyCommand(ISlotEventDispatcher slotEventDispatcher, ArenaDestination arenaDestination = ArenaDestination.None)
		{
			_slotEventDispatcher = slotEventDispatcher;
			_arenaDestination = arenaDestination;
		}

		public void Execute()
		{
			var arenaEvent = new OpenArenaEvent(_arenaDestination);

			// The event is sent through Bubble, not Dispatch as the other dispatch commands here
			// use.
			_slotEventDispatcher.Bubble(arenaEvent);
		}
	}
}

/*
 * Event that adds the current and previous spin responses to an id and optional data; the
 * slot-state components use it for request-exit and minigame start and end notifications.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.SlotState.Events
{
	public class SlotStateBaseEvent : SimpleEventWithId
	{
		public readonly SpinResponseEx CurrentResponse;
		public readonly SpinResponseEx PreviousResponse;

		public SlotStateBaseEvent(string id, SpinResponseEx currentResponse, SpinResponseEx previousResponse, IEventData data = null) : base(id,data)
		{
			CurrentResponse = currentResponse;
			PreviousResponse = previousResponse;
		}
	}
}

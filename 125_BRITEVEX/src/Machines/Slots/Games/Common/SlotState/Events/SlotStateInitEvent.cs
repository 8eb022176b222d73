/*
 * Init event with the fixed id SlotInitEvent; besides both spin responses it carries the captured
 * reel-position snapshot, so listeners can locate icon cells.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.SlotState.Events
{
	public class SlotStateInitEvent : SlotStateBaseEvent
	{
		public readonly PositionOnReelsDto PositionOnReelsDto;

		public SlotStateInitEvent(
			PositionOnReelsDto positionOnReelsDto,
			SpinResponseEx currentResponse,
			SpinResponseEx previousResponse) : base("SlotInitEvent", currentResponse, previousResponse)
		{
			PositionOnReelsDto = positionOnReelsDto;
		}
	}
}

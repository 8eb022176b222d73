/*
 * Holds a coin-grab icon win amount and a recovery flag as an event; both values are set once in
 * the constructor.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.IconsAnimation
{
	public class CoinsGrabIconsWinAmountEvent : IEvent
	{
		public readonly double WinAmount;
		public readonly bool IsRecovery;

		public CoinsGrabIconsWinAmountEvent(double winAmount, bool isRecovery)
		{
			WinAmount = winAmount;
			IsRecovery = isRecovery;
		}
	}
}

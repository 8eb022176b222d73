/*
 * Immutable event for an ended scatter minigame, with its id, win amount and win type; unlike
 * BonusGameEndedEvent, it implements IEvent directly.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class ScatterMinigameEndedEvent : IEvent
	{
		public readonly int MinigameId;
		public readonly double WinAmount;
		public readonly WinType WinType;

		public ScatterMinigameEndedEvent(int minigameId, double winAmount, WinType winType)
		{
			MinigameId = minigameId;
			WinAmount = winAmount;
			WinType = winType;
		}
	}
}

/*
 * An event that carries the win amount a PostponedEmotionSoundsComponent plays its sound for.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds
{
	public class PostponedEmotionSoundsEvent : IEvent
	{
	    public readonly double WinAmount;

		public PostponedEmotionSoundsEvent(double winAmount)
		{
		    WinAmount = winAmount;
		}
	}
}

/*
 * Event with no data and one shared instance; the private constructor blocks other instances.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class GameCompleteEvent : IEvent
	{
		private GameCompleteEvent()
		{ }
		public static readonly IEvent Default = new GameCompleteEvent();
	}
}

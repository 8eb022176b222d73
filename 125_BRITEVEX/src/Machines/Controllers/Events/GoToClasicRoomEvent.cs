/*
 * Event with no data that offers a shared Default instance next to its implicit public
 * constructor.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class GoToClasicRoomEvent : IEvent
	{
		public static IEvent Default = new GoToClasicRoomEvent();
	}
}

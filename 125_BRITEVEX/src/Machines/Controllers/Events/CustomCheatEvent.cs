/*
 * Event with no data, a public constructor and no shared instance.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class CustomCheatEvent : IEvent
	{
		public CustomCheatEvent()
		{ }
	}
}

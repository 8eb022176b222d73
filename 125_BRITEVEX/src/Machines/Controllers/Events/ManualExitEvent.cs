/*
 * Event type that exposes no public data to its handlers.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class ManualExitEvent : IEvent
	{

		private readonly IEvent _event;
	}
}

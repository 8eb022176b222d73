/*
 * Event with no data and a shared Default instance; its constructor is public.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class StartEvent : IEvent
	{
		public static readonly StartEvent Default = new StartEvent();
	}
}

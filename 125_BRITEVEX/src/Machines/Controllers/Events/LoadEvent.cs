/*
 * Event with no data and a shared Default instance; its constructor is public.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class LoadEvent : IEvent
	{
		public static readonly LoadEvent Default = new LoadEvent();
	}
}

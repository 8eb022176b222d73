/*
 * Event with no data and a single shared Default instance; the private constructor blocks any
 * other instances.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class ConfigInfinityCheatEvent : IEvent
	{
		private ConfigInfinityCheatEvent()
		{ }
		public static readonly ConfigInfinityCheatEvent Default = new ConfigInfinityCheatEvent();
	}
}

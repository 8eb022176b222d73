/*
 * Event with no data and one shared instance; the private constructor blocks other instances.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class ConfigCheatEvent : IEvent
	{
		private ConfigCheatEvent()
		{ }
		public static readonly ConfigCheatEvent Default = new ConfigCheatEvent();
	}
}

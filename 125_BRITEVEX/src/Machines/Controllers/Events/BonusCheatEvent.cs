/*
 * Event with no data and one shared instance; the private constructor blocks other instances.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class BonusCheatEvent : IEvent
	{
		private BonusCheatEvent()
		{ }
		public static readonly BonusCheatEvent Default = new BonusCheatEvent();
	}
}

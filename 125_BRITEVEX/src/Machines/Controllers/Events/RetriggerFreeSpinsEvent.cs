/*
 * Abstract base event with a readonly count set at construction; it is separate from
 * FreeSpinsEvent and does not derive from it.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public abstract class RetriggerFreeSpinsEvent : IEvent
	{
		public readonly int Count;

		protected RetriggerFreeSpinsEvent(int count)
		{
			Count = count;
		}
	}
}

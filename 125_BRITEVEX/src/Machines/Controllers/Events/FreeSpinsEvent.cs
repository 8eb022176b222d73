/*
 * Abstract base event that holds a spin count, set once at construction.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public abstract class FreeSpinsEvent : IEvent
	{
		public readonly int Count;

		protected FreeSpinsEvent(int count)
		{
			Count = count;
		}
	}
}

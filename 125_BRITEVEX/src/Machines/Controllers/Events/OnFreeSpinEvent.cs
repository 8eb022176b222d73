/*
 * Free spins event that carries the current spin count in Count.
 */
namespace BRITEVEX.Machines.Controllers.Events
{
	public class OnFreeSpinEvent : FreeSpinsEvent
	{
		public OnFreeSpinEvent(int count) : base(count)
		{
		}
	}
}

/*
 * Free spins event that carries the added spin count in Count.
 */
namespace BRITEVEX.Machines.Controllers.Events
{
	public class AddFreeSpinEvent : FreeSpinsEvent
	{
		public AddFreeSpinEvent(int count) : base(count)
		{
		}
	}
}

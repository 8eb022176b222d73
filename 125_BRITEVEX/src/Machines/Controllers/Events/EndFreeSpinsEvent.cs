/*
 * Free spins event whose Count is always zero.
 */
namespace BRITEVEX.Machines.Controllers.Events
{
	public class EndFreeSpinsEvent : FreeSpinsEvent
	{
		public EndFreeSpinsEvent() : base(0)
		{

		}
	}
}

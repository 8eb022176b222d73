/*
 * Retrigger event that carries the retriggered spin count in Count.
 */
namespace BRITEVEX.Machines.Controllers.Events
{
	public class OnRetriggerFreeSpinEvent : RetriggerFreeSpinsEvent
	{
		public OnRetriggerFreeSpinEvent(int count) : base(count)
		{
		}
	}
}

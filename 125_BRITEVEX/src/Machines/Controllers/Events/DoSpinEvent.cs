/*
 * Spin event with a flag, fixed at construction, that marks a free spin or a respin.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class DoSpinEvent : IEvent {
		public bool IsFreeSpinOrRespin { get; private set; }


		public DoSpinEvent(bool isFreeSpinOrRespin) {
			IsFreeSpinOrRespin = isFreeSpinOrRespin;
		}
	}
}

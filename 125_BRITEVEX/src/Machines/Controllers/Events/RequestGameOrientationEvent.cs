/*
 * Event that carries the requested screen orientation, fixed at construction in a readonly field.
 */
using Core.Controllers.Infra.Events;
using SF.Common.Screen;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class RequestGameOrientationEvent : IEvent {
		public readonly GameOrientation Orientation;

		public RequestGameOrientationEvent(GameOrientation orientation) {
			Orientation = orientation;
		}
	}
}

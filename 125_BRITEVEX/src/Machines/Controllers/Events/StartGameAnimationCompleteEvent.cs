/*
 * Event with no data and a single shared instance typed as IEvent; the private constructor blocks
 * any other instances.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Controllers.Events
{
	public class StartGameAnimationCompleteEvent : IEvent
	{
		private StartGameAnimationCompleteEvent()
		{ }
		public static readonly IEvent Default = new StartGameAnimationCompleteEvent();
	}
}

/*
 * Contract that builds an IEvent from a RetriggerEventContext.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.RetriggerEventsSystem
{
	public interface IRetriggerEventsBuilder
	{
		IEvent Build(RetriggerEventContext context);
	}
}

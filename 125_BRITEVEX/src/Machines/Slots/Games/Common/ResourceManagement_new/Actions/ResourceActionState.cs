/*
 * Stages of a resource action, declared in order from None through processing, running and result
 * handling to Finished.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions
{
	public enum ResourceActionState
	{
		None,

		ProcessingStarted,

		Run,

		HandlingResultStarted,

		Finished,
	}
}

/*
 * Outcome of a resource action: none yet, run, completed or skipped. None is 0 and the default.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions
{
	public enum ResourceResult
	{
		None,
		Run,
		Completed,
		Skipped,
	}
}

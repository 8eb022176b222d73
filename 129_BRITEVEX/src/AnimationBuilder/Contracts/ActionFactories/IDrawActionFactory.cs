/*
 * Creates actions that change draw order, putting one object above or under a target.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
	public interface IDrawActionFactory
	{
		AbstractIntervalAction CreateDrawAboveAction(string objectId, string targetId);
		AbstractIntervalAction CreateDrawUnderAction(string objectId, string targetId);
	}
}

/*
 * Creates an action putting an object at a target's position; changePositionOnEnd defaults to
 * false, unlike the reel-engine flags.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
	public interface IPositionActionFactory
	{
        AbstractIntervalAction CreateChangePositionAction(string objectId, string targetObjectId, bool changePositionOnEnd = false);
	}
}

/*
 * Creates an action that scales an object over an integer duration.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
	public interface IScaleActionFactory
	{
		AbstractIntervalAction CreateScaleAction(string objectId, float scale, int duration);
	}
}

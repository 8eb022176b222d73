/*
 * Creates progress-bar actions: set a value and size, or move between two values over a duration.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
	public interface IProgressBarActionFactory
	{
		AbstractIntervalAction Init(string objectId, float value, float size);
		AbstractIntervalAction Move(string objectId, float fromValue, float toValue, int duration);
	}
}

/*
 * Creates text actions: animate a number from one value to another over a duration, formatted by
 * an IValueFormatter, set literal text, or set a target's text from a source object with params
 * values.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
	public interface ITextActionFactory
	{
		AbstractIntervalAction CreateAnimateTextProgressAction(string objectId, double fromValue, double toValue, int duration, IValueFormatter valueFormatter, bool waitForProgressFinished = true, bool isAlwaysAnim = false, bool updateOnEnd = true);

		AbstractIntervalAction CreateChangeTextAction(string objectId, string text);

        AbstractIntervalAction CreateChangeTextFromResourceAction(string sourceObjectId, string targetObjectId, params string[] values);
    }
}

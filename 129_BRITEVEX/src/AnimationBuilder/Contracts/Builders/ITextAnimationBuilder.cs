/*
 * Fluent text steps with the text factory's parameters and defaults: animate a number formatted by
 * an IValueFormatter, set literal text, or set a target's text from a source object.
 */
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
	public interface ITextAnimationBuilder
	{
		IAnimationBuilder AnimateTextProgress(string objectId, double fromValue, double toValue, int duration, IValueFormatter valueFormatter, bool waitForProgressFinished = true, bool isAlwaysAnim = false, bool updateOnEnd = true);

		IAnimationBuilder ChangeText(string objectId, string text);

        IAnimationBuilder ChangeTextFromResource(string sourceObjectId, string targetObjectId, params string[] values);
    }
}

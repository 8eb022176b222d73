/*
 * Fluent steps for a delay, any prebuilt action through Custom, and visibility, which defaults to
 * visible.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
    public interface IGeneralAnimationBuilder
    {
        IAnimationBuilder Delay(int milliseconds);

        IAnimationBuilder Custom(AbstractIntervalAction abstractIntervalAction);

		IAnimationBuilder SetVisible(string path, bool visible = true);
    }
}

using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;

namespace BRITEVEX.AnimationBuilder.Implementation.Builders.Common
{
    /// <summary>
    /// A series builder taken straight from the action factory container, as the quiz bonus starts its animations
    /// (actionFactoryContainer.CreateSeries()): the same builder as AnimationBuilder.CreateSeries.
    /// </summary>
    public static class ActionFactoryContainerExtensions
    {
        public static IAnimationBuilder CreateSeries(this IActionFactoryContainer actionFactoryContainer) =>
            Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);
    }
}

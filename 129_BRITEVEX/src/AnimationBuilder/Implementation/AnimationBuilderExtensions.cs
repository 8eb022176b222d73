/*
 * Adds extension methods to the builder interfaces so that a group, a lazy step or an image reload
 * can each be written as a single call. Series and Parallel open a group, run the caller's
 * delegate to add steps, then close the group with End and return its result. Lazy wraps a factory
 * or a plain action as a custom step, and Reload chains a child removal with an image load on the
 * same target.
 */
namespace BRITEVEX.AnimationBuilder.Implementation
{
    using System;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Components;
    using BRITEVEX.AnimationActions;
    using BRITEVEX.AnimationBuilder.Contracts.Builders;

    public static class AnimationBuilderExtensions
    {
        public static IAnimationBuilder Series(this IGroupAnimationBuilder groupBuilder, Action builderFunc)
        {
            groupBuilder.Series();
            // The delegate must add its steps through the same builder while the group is open,
            // because End runs only after it returns.
            builderFunc();
            return groupBuilder.End();
        }

        public static IAnimationBuilder Parallel(this IGroupAnimationBuilder groupBuilder, Action builderFunc)
        {
            groupBuilder.Parallel(ParallelType.WaitAll);
            builderFunc();
            return groupBuilder.End();
        }

        public static IAnimationBuilder Lazy(this IGeneralAnimationBuilder generalBuilder, Func<AbstractIntervalAction> func)
        {
            return generalBuilder.Custom(new GCFriendlyLazyAction(func));
        }

        public static IAnimationBuilder Lazy(this IGeneralAnimationBuilder generalBuilder, Action action)
        {
            return generalBuilder.Custom(new FuncIntervalAction(action, true));
        }

        public static IAnimationBuilder Reload(this IImageAnimationBuilder imageBuilder, string target, string imageUrl)
        {
            // Children are removed with texture unloading before the new image is loaded, so the
            // old and new images are never attached together.
            return ((IAnimationBuilder)imageBuilder).Hierarchy.RemoveAllChildren(target, ComponentRemoveMode.UnloadTexture).Image.Load(target, imageUrl);
        }
    }
}

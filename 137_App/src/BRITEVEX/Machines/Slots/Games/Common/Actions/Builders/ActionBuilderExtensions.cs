// Written from the program's callers (the machines' animation components and action sources): the chained forms of the action
// builder's Add, which add the actions in order and hand the builder back.
using System.Collections.Generic;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    public static class ActionBuilderExtensions
    {
        /// <summary>
        /// Chained Add: ActionBuilderBase.Add leaves out a null action, and the same builder
        /// instance comes back so calls can be strung together.
        /// </summary>
        public static IActionBuilder AddAction(this IActionBuilder builder, AbstractIntervalAction action)
        {
            builder.Add(action);
            return builder;
        }

        /// <summary>The other builder's actions after those added so far (AppendBuilder), the builder handed back.</summary>
        public static IActionBuilder Append(this IActionBuilder builder, IActionBuilder other)
        {
            // When other derives from ActionBuilderBase, its actions are moved over and other is
            // left empty, so building other afterwards joins no actions. Any other builder is
            // built once and its result is added.
            builder.AppendBuilder(other);
            return builder;
        }

        /// <summary>
        /// The params array is taken as an IReadOnlyCollection, so each action is added in order
        /// and nulls are skipped one by one. A null array adds nothing.
        /// </summary>
        public static IActionBuilder AddActions(this IActionBuilder builder, params AbstractIntervalAction[] actions)
        {
            builder.Add(actions);
            return builder;
        }

        public static IActionBuilder AddActions(this IActionBuilder builder, IReadOnlyCollection<AbstractIntervalAction> actions)
        {
            builder.Add(actions);
            return builder;
        }

        public static IActionBuilder AddActionIf(this IActionBuilder builder, bool condition, AbstractIntervalAction action)
        {
            builder.AddIf(condition, action);
            return builder;
        }

        /// <summary>
        /// The caller creates the actions before the condition is read. A false condition only
        /// keeps them out of the builder; it does not avoid building them.
        /// </summary>
        public static IActionBuilder AddActionsIf(this IActionBuilder builder, bool condition, params AbstractIntervalAction[] actions)
        {
            builder.AddIf(condition, actions);
            return builder;
        }

        /// <summary>
        /// For a composite receiver these overloads are chosen over the IActionBuilder ones, so
        /// chains keep access to the feature-aware methods.
        /// </summary>
        public static ICompositeActionBuilder AddActionsIf(this ICompositeActionBuilder builder, bool condition, params AbstractIntervalAction[] actions)
        {
            builder.AddIf(condition, actions);
            return builder;
        }

        public static ICompositeActionBuilder AddAction(this ICompositeActionBuilder builder, AbstractIntervalAction action)
        {
            builder.Add(action);
            return builder;
        }

        public static ICompositeActionBuilder AddActions(this ICompositeActionBuilder builder, params AbstractIntervalAction[] actions)
        {
            builder.Add(actions);
            return builder;
        }

        public static ICompositeActionBuilder AddActionIf(this ICompositeActionBuilder builder, bool condition, AbstractIntervalAction action)
        {
            builder.AddIf(condition, action);
            return builder;
        }
    }
}

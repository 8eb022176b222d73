/*
 * Accumulates interval actions, either singly or as collections; AddIf adds them only when its
 * condition is true, and AppendBuilder takes in another builder. Build returns one interval action
 * from the actions gathered. The Build overloads that take arguments receive their actions
 * directly, as an array or as a list.
 */
using Monosyne.Actions.Interval;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    public interface IActionBuilder
    {
        void Add(AbstractIntervalAction action);
        void Add(IReadOnlyCollection<AbstractIntervalAction> actions);
        void AddIf(
            bool condition,
            AbstractIntervalAction action);

        void AddIf(
            bool condition,
            IReadOnlyCollection<AbstractIntervalAction> actions);

        void AppendBuilder(IActionBuilder actionBuilder);

        AbstractIntervalAction Build();
        AbstractIntervalAction Build(params AbstractIntervalAction[] actions);
        AbstractIntervalAction Build(List<AbstractIntervalAction> actions);
    }
}

/*
 * Collects interval action builders, either one at a time or as an array, and BuildAllAnimation
 * returns a list of interval actions built from them.
 */
using Monosyne.Actions.Interval;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders
{
    public interface IAnimationBuilder
    {
        void AddIntervalActionBuilder(IIntervalActionBuilder intervalActionBuilder);
        void AddIntervalActionBuilder(IIntervalActionBuilder[] intervalActionBuilders);
        List<AbstractIntervalAction> BuildAllAnimation();
    }
}

// Written from the program's callers: BRITEVEX.Machines.Slots.Common.CommonExtensions is used here but not held by this program.
// The actions of a list run together as one named parallel step.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Common
{
    public static partial class CommonExtensions
    {
        public static AbstractIntervalAction ParallelIntervalWithId(this List<AbstractIntervalAction> self, string actionId) => new ParallelInterval(self).WithId(actionId);
    }
}

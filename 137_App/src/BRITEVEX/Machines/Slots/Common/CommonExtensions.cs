// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Common.CommonExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Common
{
    public static partial class CommonExtensions
    {
        public static dynamic ParallelIntervalWithId<TT>(this global::System.Collections.Generic.List<TT> self, dynamic startWildsActionId) => default;
    }
}

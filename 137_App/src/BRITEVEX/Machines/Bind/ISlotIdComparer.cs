// Stand-in written from the program's callers: BRITEVEX.Machines.Bind.ISlotIdComparer is used here but not held by this program.

namespace BRITEVEX.Machines.Bind
{
    public partial interface ISlotIdComparer : global::System.Collections.Generic.IEqualityComparer<int>
    {
    }
}

/*
 * Plain integer game id comparer for ISlotIdComparer: ids match only when equal, and hashes come
 * from the default int comparer.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Bind;

namespace BRITEVEX.Machines.Slots
{
    public sealed class DefaultGameIdComparer : EqualityComparer<int>, ISlotIdComparer
    {
        public override bool Equals(int x, int y)
        {
            return x == y;
        }

        public override int GetHashCode(int obj)
        {
            return EqualityComparer<int>.Default.GetHashCode(obj);
        }
    }
}

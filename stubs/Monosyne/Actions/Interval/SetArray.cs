// Stand-in written from the program's callers: Monosyne.Actions.Interval.SetArray is used here but not held by this program.
// A set of items kept once each, read back as an array in ascending order.

namespace Monosyne.Actions.Interval
{
    public partial class SetArray<T>
    {
        private readonly global::System.Collections.Generic.SortedSet<int> _items = new global::System.Collections.Generic.SortedSet<int>();

        public virtual void Add(int item)
        {
            _items.Add(item);
            Array = global::System.Linq.Enumerable.ToArray(_items);
        }

        public virtual int[] Array { get; set; } = new int[0];
    }
}

// Stand-in written from the program's callers: Monosyne.Actions.Interval.SetArray is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class SetArray<T>
    {
        public virtual void Add(int item) { }
        public virtual int[] Array { get; set; }
    }
}

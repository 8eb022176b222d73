// Stand-in written from the program's callers: BRITEVEX.CommonViews.Items.ConcurrentDictionary is used here but not held by this program.

namespace BRITEVEX.CommonViews.Items
{
    public partial class ConcurrentDictionary<T1, T2>
    {
        public virtual dynamic Keys { get; set; }
        public virtual dynamic Values { get; set; }
    }
}

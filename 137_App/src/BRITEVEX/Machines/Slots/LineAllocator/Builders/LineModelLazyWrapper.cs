// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.LineAllocator.Builders.LineModelLazyWrapper is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.LineAllocator.Builders
{
    public partial class LineModelLazyWrapper
    {
        public LineModelLazyWrapper() { }
        public LineModelLazyWrapper(global::System.Func<dynamic> arg0) { }
    }
}

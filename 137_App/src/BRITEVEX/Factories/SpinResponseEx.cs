// Stand-in written from the program's callers: BRITEVEX.Factories.SpinResponseEx is used here but not held by this program.

namespace BRITEVEX.Factories
{
    public partial class SpinResponseEx
    {
        public virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> ViewReels { get; set; }
        public virtual dynamic WinLines { get; set; }
    }
}

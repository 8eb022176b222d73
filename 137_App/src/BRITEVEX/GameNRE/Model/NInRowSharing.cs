// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NInRowSharing is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NInRowSharing
    {
        public NInRowSharing() { }
        public NInRowSharing(int rows, dynamic arg1) { }
        public static dynamic ResolveEventDueToRows(int rows) => default;
    }
}

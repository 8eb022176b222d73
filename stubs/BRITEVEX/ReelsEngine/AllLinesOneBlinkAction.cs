// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.AllLinesOneBlinkAction is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class AllLinesOneBlinkAction
    {
        public AllLinesOneBlinkAction() { }
        public AllLinesOneBlinkAction(dynamic engine, dynamic arg1, dynamic lineRenderer, dynamic config) { }
    }
}

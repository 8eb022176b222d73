// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.AutoSpinAllLinesOneBlinkAction is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class AutoSpinAllLinesOneBlinkAction
    {
        public AutoSpinAllLinesOneBlinkAction() { }
        public AutoSpinAllLinesOneBlinkAction(dynamic engine, dynamic arg1, dynamic lineRenderer, dynamic config) { }
    }
}

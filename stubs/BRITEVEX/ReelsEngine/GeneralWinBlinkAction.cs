// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.GeneralWinBlinkAction is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class GeneralWinBlinkAction
    {
        public GeneralWinBlinkAction() { }
        public GeneralWinBlinkAction(dynamic arg0, float blinkDuration, dynamic blinkIterations) { }
    }
}

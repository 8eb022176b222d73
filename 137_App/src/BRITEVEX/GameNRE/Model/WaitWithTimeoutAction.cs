// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.WaitWithTimeoutAction is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class WaitWithTimeoutAction : global::ReelsEngine.BaseGame.WaitAction
    {
        public WaitWithTimeoutAction() { }
        public WaitWithTimeoutAction(int timeoutMegaWinPopup) { }
    }
}

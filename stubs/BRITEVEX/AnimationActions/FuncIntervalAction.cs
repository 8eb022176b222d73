// Stand-in written from the program's callers: BRITEVEX.AnimationActions.FuncIntervalAction is used here but not held by this program.

namespace BRITEVEX.AnimationActions
{
    public partial class FuncIntervalAction
    {
        public FuncIntervalAction() { }
        public FuncIntervalAction(global::System.Action arg0) { }
        public FuncIntervalAction(global::System.Action arg0, bool arg1) { }
    }
}

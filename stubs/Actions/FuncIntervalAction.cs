// Stand-in written from the program's callers: Actions.FuncIntervalAction is used here but not held by this program.

namespace Actions
{
    public partial class FuncIntervalAction
    {
        public FuncIntervalAction() { }
        public FuncIntervalAction(global::System.Action arg0) { }
    }
}

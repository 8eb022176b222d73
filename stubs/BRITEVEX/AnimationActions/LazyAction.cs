// Stand-in written from the program's callers: BRITEVEX.AnimationActions.LazyAction is used here but not held by this program.

namespace BRITEVEX.AnimationActions
{
    public partial class LazyAction
    {
        public LazyAction() { }
        public LazyAction(global::System.Func<dynamic> arg0) { }
    }
}

// Stand-in written from the program's callers: Actions.ActionsExtensions is used here but not held by this program.

namespace Actions
{
    public static partial class ActionsExtensions
    {
        public static void DisposeAll<TT>(this global::System.Collections.Generic.List<TT> self) { }
    }
}

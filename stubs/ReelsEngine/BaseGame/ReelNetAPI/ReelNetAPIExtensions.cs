// Stand-in written from the program's callers: ReelsEngine.BaseGame.ReelNetAPI.ReelNetAPIExtensions is used here but not held by this program.

namespace ReelsEngine.BaseGame.ReelNetAPI
{
    public static partial class ReelNetAPIExtensions
    {
        public static bool SequenceEqualBy<TT>(this global::System.Collections.Generic.IEnumerable<TT> self, global::System.Collections.Generic.IEnumerable<int> iconsIndexes, global::System.Func<dynamic, dynamic> arg1) => default;
    }
}

// Stand-in written from the program's callers: ReelsEngine.Lines.LinesExtensions is used here but not held by this program.

namespace ReelsEngine.Lines
{
    public static partial class LinesExtensions
    {
        public static void Add<TT>(this global::System.Collections.Generic.IEnumerable<TT> self, dynamic coloringLine) { }
    }
}

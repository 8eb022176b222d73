// Stand-in for the Monosyne engine's table index (Monosyne.MVC): a table reports a touched cell as a System.Index of its
// row (a table's Index and the runtime's System.Index would clash in the callers' namespaces), read as Row.
using System;

namespace Monosyne.MVC
{
    public static class TableIndexExtensions
    {
        extension(Index index)
        {
            public int Row => index.Value;

            /// <summary>A table reports its cells by row: every index is of the first column.</summary>
            public int Column => 0;
        }
    }
}

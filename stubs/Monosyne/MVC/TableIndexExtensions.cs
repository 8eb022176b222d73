// Stand-in for the Monosyne engine's table index (Monosyne.MVC): a table reports a touched cell as a System.Index of its
// row (a table's Index and the runtime's System.Index would clash in the callers' namespaces), read as Row; a binding
// is given an item's cell as the Index of its column, read as Column.
using System;

namespace Monosyne.MVC
{
    public static class TableIndexExtensions
    {
        extension(Index index)
        {
            public int Row => index.Value;

            /// <summary>A binding is given the cell of an item as a System.Index of its column.</summary>
            public int Column => index.Value;
        }
    }
}

// Stand-in for the Linq.Extras library's enumerable helpers (Linq.Extras.XEnumerable), imported statically too.
using System.Collections.Generic;
using System.Linq;

namespace Linq.Extras
{
    public static class XEnumerable
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source) => source == null || !source.Any();
    }
}

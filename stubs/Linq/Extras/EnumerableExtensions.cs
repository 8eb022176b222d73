// Stand-in for the Linq.Extras library's sequence helpers.
using System.Collections.Generic;
using System.Linq;

namespace Linq.Extras
{
    public static class EnumerableExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source) => source == null || !source.Any();
    }
}

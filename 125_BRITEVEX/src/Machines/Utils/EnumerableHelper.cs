/*
 * Builds a read-only list by calling a function on each consecutive integer index.
 */
using System;

namespace BRITEVEX.Machines.Utils {
  using System.Collections.Generic;
  using System.Linq;

  internal static class EnumerableHelper {
    public static IReadOnlyList<TO> CreateListOf<TO>(Func<Int32, TO> creationFunc, Int32 count) {
      return CreateListOf(creationFunc, 0, count);
    }

    public static IReadOnlyList<TO> CreateListOf<TO>(Func<Int32, TO> creationFunc, Int32 startIndex, Int32 count) {
      // startIndex 2 and count 3 give creationFunc(2), creationFunc(3), creationFunc(4). A
      // negative count makes Range throw.
      return Enumerable.Range(startIndex, count).Select(creationFunc).ToList();
    }
  }
}

// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.EnumerableExt is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class EnumerableExt
    {
        public static bool TryGetFirstElement<T>(dynamic values, out object obj) { obj = default; return default; }
    }
}

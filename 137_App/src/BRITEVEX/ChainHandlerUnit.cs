// Stand-in written from the program's callers: BRITEVEX.ChainHandlerUnit is used here but not held by this program.

namespace BRITEVEX
{
    public partial class ChainHandlerUnit<T>
    {
    }
}

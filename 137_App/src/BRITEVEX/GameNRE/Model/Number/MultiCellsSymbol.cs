// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.Number.MultiCellsSymbol is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model.Number
{
    public partial class MultiCellsSymbol
    {
    }
}

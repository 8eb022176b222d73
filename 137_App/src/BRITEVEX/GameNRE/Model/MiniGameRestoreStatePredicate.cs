// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MiniGameRestoreStatePredicate is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class MiniGameRestoreStatePredicate
    {
    }
}

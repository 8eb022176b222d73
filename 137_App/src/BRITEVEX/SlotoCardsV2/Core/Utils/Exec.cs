// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Core.Utils.Exec is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Core.Utils
{
    public partial class Exec
    {
    }
}

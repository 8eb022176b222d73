// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MolezillaConstants is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class MolezillaConstants
    {
        public static dynamic IconIndexFastCashJackpots { get; set; }
        public static dynamic JackpotIconIds { get; set; }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Components.Currency.BingorillaConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Components.Currency
{
    public partial class BingorillaConstants
    {
        public static dynamic ShowingBehavior { get; set; }
    }
}

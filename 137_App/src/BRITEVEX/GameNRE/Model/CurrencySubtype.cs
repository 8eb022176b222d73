// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.CurrencySubtype is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class CurrencySubtype
    {
        public static int InGameStoreFunCoins { get; set; }
    }
}

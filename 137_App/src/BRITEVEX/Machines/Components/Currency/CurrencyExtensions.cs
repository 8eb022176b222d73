// Stand-in written from the program's callers: BRITEVEX.Machines.Components.Currency.CurrencyExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Components.Currency
{
    public static partial class CurrencyExtensions
    {
        public static void Remove(this global::BRITEVEX.Machines.Games.Game490.SlotComponents490 self, global::System.Type arg0) { }
    }
}

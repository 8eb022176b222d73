// Stand-in written from the program's callers: BRITEVEX.Machines.Components.Currency.BinGoldFishRoamingWildStoppedIconReplacer is used here but not held by this program.

namespace BRITEVEX.Machines.Components.Currency
{
    public partial class BinGoldFishRoamingWildStoppedIconReplacer
    {
        public BinGoldFishRoamingWildStoppedIconReplacer() { }
        public BinGoldFishRoamingWildStoppedIconReplacer(dynamic responseReplacementSource, dynamic responseReplacementTarget, int arg2) { }
    }
}

// Stand-in: machine 472 (free spins)'s own fake-reel icon enumerator provider (BRITEVEX.GameNRE.Model.GlamorousDiamondsFsIconEnumeratorProvider) is not in the tree; the plain symbol
// enumerator provider.
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;

namespace BRITEVEX.GameNRE.Model
{
    public partial class GlamorousDiamondsFsIconEnumeratorProvider : SymbolIconEnumeratorProvider
    {
    }
}

// Stand-in: machine 472 (regular spins)'s own fake-reel icon enumerator provider (BRITEVEX.GameNRE.Model.GlamorousDiamondsRsIconEnumeratorProvider) is not in the tree; the plain symbol
// enumerator provider.
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;

namespace BRITEVEX.GameNRE.Model
{
    public partial class GlamorousDiamondsRsIconEnumeratorProvider : SymbolIconEnumeratorProvider
    {
    }
}

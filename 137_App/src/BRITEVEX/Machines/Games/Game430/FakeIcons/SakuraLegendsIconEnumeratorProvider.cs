// Stand-in: machine 430's own fake-reel icon enumerator provider (BRITEVEX.Machines.Games.Game430.FakeIcons.SakuraLegendsIconEnumeratorProvider) is not in the tree; the plain symbol
// enumerator provider.
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class SakuraLegendsIconEnumeratorProvider : SymbolIconEnumeratorProvider
    {
    }
}

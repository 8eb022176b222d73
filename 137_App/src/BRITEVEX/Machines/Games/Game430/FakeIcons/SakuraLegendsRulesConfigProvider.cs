// Stand-in: machine 430's own fake-reel rules (BRITEVEX.Machines.Games.Game430.FakeIcons.SakuraLegendsRulesConfigProvider) are not in the tree; the plain rules provider, adding no rules of
// its own.
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class SakuraLegendsRulesConfigProvider : DefaultRulesConfigProvider
    {
    }
}

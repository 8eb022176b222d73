// Stand-in: machine 408's own fake-reel rules (BRITEVEX.Machines.Games.Game408.Slot.MightySilverbackRulesConfigProvider) are not in the tree; the plain rules provider, adding no rules of
// its own.
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;

namespace BRITEVEX.Machines.Games.Game408.Slot
{
    public partial class MightySilverbackRulesConfigProvider : DefaultRulesConfigProvider
    {
    }
}

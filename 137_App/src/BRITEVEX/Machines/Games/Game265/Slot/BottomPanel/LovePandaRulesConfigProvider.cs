// Stand-in: machine 265's own fake-reel rules (BRITEVEX.Machines.Games.Game265.Slot.BottomPanel.LovePandaRulesConfigProvider) are not in the tree; the plain rules provider, adding no rules of
// its own.
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;

namespace BRITEVEX.Machines.Games.Game265.Slot.BottomPanel
{
    public partial class LovePandaRulesConfigProvider : DefaultRulesConfigProvider
    {
    }
}

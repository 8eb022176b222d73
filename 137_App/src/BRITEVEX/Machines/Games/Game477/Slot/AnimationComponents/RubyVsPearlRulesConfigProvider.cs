// Stand-in: machine 477's own fake-reel rules (BRITEVEX.Machines.Games.Game477.Slot.AnimationComponents.RubyVsPearlRulesConfigProvider) are not in the tree; the plain rules provider, adding no rules of
// its own.
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;

namespace BRITEVEX.Machines.Games.Game477.Slot.AnimationComponents
{
    public partial class RubyVsPearlRulesConfigProvider : DefaultRulesConfigProvider
    {
    }
}

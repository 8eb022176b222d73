// Stand-in: machine 472's own fake-reel sources for its free spins (BRITEVEX.GameNRE.Model.GlamorousDiamondsFsReelsConfigProvider)
// are not in the tree; the plain reel config provider, reading the reel strips of its free spins whatever the mode asked.
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;

namespace BRITEVEX.GameNRE.Model
{
    public partial class GlamorousDiamondsFsReelsConfigProvider : ReelsConfigProvider
    {
        public GlamorousDiamondsFsReelsConfigProvider(IReelsOrderRule orderRule) : base(orderRule) { }

        public override int[] GetSpinModesFromConfig(ReelsModeType reelsModeType) => base.GetSpinModesFromConfig(ReelsModeType.FreeSpin);
    }
}

// Stand-in: machine 472's own fake-reel sources for its regular spins (BRITEVEX.GameNRE.Model.GlamorousDiamondsRsReelsConfigProvider)
// are not in the tree; the plain reel config provider, reading the reel strips of its regular spins whatever the mode asked.
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;

namespace BRITEVEX.GameNRE.Model
{
    public partial class GlamorousDiamondsRsReelsConfigProvider : ReelsConfigProvider
    {
        public GlamorousDiamondsRsReelsConfigProvider(IReelsOrderRule orderRule) : base(orderRule) { }

        public override int[] GetSpinModesFromConfig(ReelsModeType reelsModeType) => base.GetSpinModesFromConfig(ReelsModeType.Regular);
    }
}

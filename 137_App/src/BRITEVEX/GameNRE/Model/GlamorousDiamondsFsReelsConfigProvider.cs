// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.GlamorousDiamondsFsReelsConfigProvider is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class GlamorousDiamondsFsReelsConfigProvider
    {
        public GlamorousDiamondsFsReelsConfigProvider() { }
        public GlamorousDiamondsFsReelsConfigProvider(global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.InvertedReelsOrderRule arg0) { }
    }
}

// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.GlamorousDiamondsRsReelsConfigProvider is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class GlamorousDiamondsRsReelsConfigProvider
    {
        public GlamorousDiamondsRsReelsConfigProvider() { }
        public GlamorousDiamondsRsReelsConfigProvider(global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.InvertedReelsOrderRule arg0) { }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.DefaultReelsConfigProvider is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig
{
    public partial class DefaultReelsConfigProvider
    {
        public DefaultReelsConfigProvider() { }
        public DefaultReelsConfigProvider(dynamic arg0) { }
    }
}

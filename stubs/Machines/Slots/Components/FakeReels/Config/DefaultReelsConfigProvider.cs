// Stand-in written from the program's callers: Machines.Slots.Components.FakeReels.Config.DefaultReelsConfigProvider is used here but not held by this program.

namespace Machines.Slots.Components.FakeReels.Config
{
    public partial class DefaultReelsConfigProvider
    {
        public DefaultReelsConfigProvider() { }
        public DefaultReelsConfigProvider(dynamic arg0) { }
    }
}

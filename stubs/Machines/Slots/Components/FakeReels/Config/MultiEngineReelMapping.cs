// Stand-in written from the program's callers: Machines.Slots.Components.FakeReels.Config.MultiEngineReelMapping is used here but not held by this program.

namespace Machines.Slots.Components.FakeReels.Config
{
    public partial class MultiEngineReelMapping
    {
        public MultiEngineReelMapping() { }
        public MultiEngineReelMapping(global::Monosyne.Rectangle arg0, global::Monosyne.Size substrate, dynamic arg2) { }
    }
}

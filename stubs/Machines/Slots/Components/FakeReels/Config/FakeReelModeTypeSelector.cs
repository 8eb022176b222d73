// Stand-in written from the program's callers: Machines.Slots.Components.FakeReels.Config.FakeReelModeTypeSelector is used here but not held by this program.

namespace Machines.Slots.Components.FakeReels.Config
{
    public partial class FakeReelModeTypeSelector
    {
        public FakeReelModeTypeSelector() { }
        public FakeReelModeTypeSelector(dynamic emptyModifier, dynamic boosterSpinModifier) { }
    }
}

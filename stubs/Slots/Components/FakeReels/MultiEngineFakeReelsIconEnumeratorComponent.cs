// Stand-in written from the program's callers: Slots.Components.FakeReels.MultiEngineFakeReelsIconEnumeratorComponent is used here but not held by this program.

namespace Slots.Components.FakeReels
{
    public partial class MultiEngineFakeReelsIconEnumeratorComponent
    {
    }
}

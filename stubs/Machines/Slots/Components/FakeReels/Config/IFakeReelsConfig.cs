// Stand-in written from the program's callers: Machines.Slots.Components.FakeReels.Config.IFakeReelsConfig is used here but not held by this program.

namespace Machines.Slots.Components.FakeReels.Config
{
    public partial interface IFakeReelsConfig
    {
    }
}

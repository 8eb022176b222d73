// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.InvertedReelsOrderRule is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig
{
    public partial class InvertedReelsOrderRule
    {
    }
}

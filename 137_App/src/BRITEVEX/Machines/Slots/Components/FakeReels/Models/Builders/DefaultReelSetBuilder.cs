// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders.DefaultReelSetBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders
{
    public partial class DefaultReelSetBuilder : global::BRITEVEX.LevelPromo.Client.Api.IFakeReelSetBuilder
    {
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Implementations.FeatureRespinCountCommandFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Implementations
{
    public partial class FeatureRespinCountCommandFactory
    {
    }
}

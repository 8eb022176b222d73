// Stand-in written from the program's callers: Machines.Slots.Games.Common.Features.FeatureSets.SuperStackFeatureSet is used here but not held by this program.

namespace Machines.Slots.Games.Common.Features.FeatureSets
{
    public partial class SuperStackFeatureSet
    {
    }
}

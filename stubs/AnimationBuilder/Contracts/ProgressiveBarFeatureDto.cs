// Stand-in written from the program's callers: AnimationBuilder.Contracts.ProgressiveBarFeatureDto is used here but not held by this program.

namespace AnimationBuilder.Contracts
{
    public partial class ProgressiveBarFeatureDto
    {
    }
}

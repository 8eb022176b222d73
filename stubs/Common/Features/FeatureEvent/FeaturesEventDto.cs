// Stand-in written from the program's callers: Common.Features.FeatureEvent.FeaturesEventDto is used here but not held by this program.

namespace Common.Features.FeatureEvent
{
    public partial class FeaturesEventDto
    {
    }
}

// Stand-in written from the program's callers: AnimationBuilder.Contracts.SegmentationTotalBetChangedEvent is used here but not held by this program.

namespace AnimationBuilder.Contracts
{
    public partial class SegmentationTotalBetChangedEvent
    {
    }
}

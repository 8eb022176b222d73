/*
 * A single string constant whose text equals its own name.
 */
namespace BRITEVEX.Machines.Slots.Components.Segmentation
{
    public static class SegmentationTotalBetConstants
    {
        public const string UpdatedSegmentationTotalBet = "UpdatedSegmentationTotalBet";
    }
}

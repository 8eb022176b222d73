namespace BRITEVEX.Machines.Slots.Games.Common.ReelSegmentation
{
    /// <summary>
    /// Utility class for segmentation.
    /// </summary>
    public static class ReelSegmentationUtils
    {
        /// <summary>
        /// Returns whether there is a sequence in the reel, not in the original reel position.
        /// </summary>
        /// <param name="sequence">
        /// The sequence.
        /// </param>
        /// <param name="reelLength">
        /// Length of the reel.
        /// </param>
        /// <returns>
        /// True if the sequence is valid, shorter than the reel and touches its start or end.
        /// </returns>
        public static bool IsReelExpanding(SegmentDescription sequence, int reelLength)
        {
            // Example: on a reel of 5, a run at indices 0 to 2 counts, a run covering all 5 does
            // not, and a run at 1 to 3 does not.
            return sequence.IsValid && sequence.Length != reelLength && sequence.Location != SegmentLocation.Middle;
        }
    }
}

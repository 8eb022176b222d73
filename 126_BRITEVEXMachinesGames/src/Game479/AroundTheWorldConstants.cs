namespace BRITEVEX.Machines.Games.Game479
{
    /// <summary>
    /// Constants for the Around the World progressive feature.
    /// </summary>
    public static class AroundTheWorldConstants
    {
        /// <summary>
        /// Progressive bar segmentation ID
        /// </summary>
        public const string ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_479";

        /// <summary>
        /// Merits resource ID
        /// </summary>
        public const int MeritsResourceId = 479;
    }
}

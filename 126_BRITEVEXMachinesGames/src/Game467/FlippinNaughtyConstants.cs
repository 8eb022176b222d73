namespace BRITEVEX.Machines.Games.Game467
{
    /// <summary>
    /// FlippinNaughty slot game constants
    /// </summary>
    internal static class FlippinNaughtyConstants
    {
        /// <summary>
        /// Id of bonus game icon
        /// </summary>
        public const int BonusGameIconId = 13;

        /// <summary>
        /// Minimum quantity of icons to enter bonus game 
        /// </summary>
        public const int MinIconsNumToTriggerBonus = 7;
        
        /// <summary>
        /// Segmentation id for the super flip feature of this game.
        /// </summary>
        public const string SegmentationId = "SUPER_FLIP_467";

        #region Sounds
        /// <summary>
        /// Paired sound ids that resume and pause the free spins background sound.
        /// </summary>
        public const string ResumeFreeSpinsBackgroundSound = "ResumeFreeSpinsBackgroundSound";
        public const string PauseFreeSpinsBackgroundSound = "PauseFreeSpinsBackgroundSound";
        #endregion
    }
}

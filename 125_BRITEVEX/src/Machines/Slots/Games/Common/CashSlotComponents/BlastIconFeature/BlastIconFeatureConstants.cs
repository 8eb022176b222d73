/*
 * Ids, state names, a scene resource path, a win name pattern and integer delays for the blast
 * icon feature.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BlastIconFeature
{
    public static class BlastIconFeatureConstants
    {
        public const string FeatureId = "BlastIconFeature";
        public const string ShowFrameState = "show_frame";
        public const string BlastIconResourcePath = @"slot/popups/blastIcons/scene.object";
        public const string BlastAnticipationControlId = "blast_anticipation";
        public const string BlastLightningControlId = "lightning";
        public const string BlastShadowControlId = "bg_shadow";
        public const string BlastShadowHolderId = "shadow_holder";
        /// <summary>
        /// A format pattern: string.Format(BlastWinPattern, 3) gives "blast_icon_3".
        /// </summary>
        public const string BlastWinPattern = "blast_icon_{0}";

        public const string LightningBlastStateId = "blue";

        /// <summary>
        /// The three delays are plain integers, 500, 1200 and 350, read wherever the feature waits.
        /// </summary>
        public const int SynchronizeDelay = 500;
        public const int AnticipationReelDelay = 1200;
        public const int FlyWinDelay = 350;
    }
}

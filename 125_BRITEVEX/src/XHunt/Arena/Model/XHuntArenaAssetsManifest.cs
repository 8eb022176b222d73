/*
 * Lists the asset names the arena loads through the dynamic asset provider. They are grouped into
 * milestone and header art, button art, and trigger screen art.
 */
namespace BRITEVEX.XHunt.Arena.Model
{
    public class XHuntArenaAssetsManifest
    {
        /// <summary>
        /// Asset naming structure
        /// </summary>
        public const string MilestoneOffAssetName = "milestone_off";
        /// <summary>
        /// These values match the string literals the arena interactors pass to GetImage, so
        /// renaming an asset means changing both places.
        /// </summary>
        public const string MilestoneOnAssetName = "milestone_on";
        public const string MilestonePaidAssetName = "dynamic_tooltip_bg2";
        public const string MilestoneFreeAssetName = "dynamic_tooltip_bg1";
        public const string PointOffAssetName = "point_off";
        public const string PointOnAssetName = "point_on";
        public const string HuntIconAssetName = "hunt_icon";
        public const string HuntIconBigAssetName = "hunt_icon_big";
        public const string HuntHeaderAssetName = "dynamic_title";

        /// <summary>
        /// Button backgrounds, plus the activate button's text image.
        /// </summary>
        public const string ActivateBtnAssetName = "dynamic_btn_bg1";
        public const string TriggersBtnAssetName = "dynamic_btn_bg2";
        public const string ActivateBtnTextAssetName = "dynamic_btn_bg1_txt";

        /// <summary>
        /// Trigger screen backgrounds, the collected icon, and the description and name pieces.
        /// </summary>
        public const string TriggersBackgroundAssetName = "xhunt_triggers_bg";
        public const string TriggerBackgroundAssetName = "xhunt_trigger_bg";
        public const string TriggerCollectedIconAssetName = "xhunt_trigger_collected_icon";
        public const string TriggersDescriptionImageAssetName = "trigger_desc_image";
        public const string TriggersDescriptionAssetName = "trigger_desc";
        public const string TriggersNameAssetName = "trigger_name";
    }
}

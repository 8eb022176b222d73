/*
 * Names the scene resources, holder nodes, animation channel, sound node and state-name patterns
 * shared by the nudging-icon component.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Features.NudgingIcon
{
    public class NudgingIconsConstants
    {
        public const string SlotReelHolderId = "reel_holder";
        public const string AfterNudgingAnimationHolderId = "unfreez_holder";
        public const string BeforeNudgingAnimationHolderId = "freez_holder";
        public const string NudgingAnimChannelId = "nudging_icons_channel";
        
        /// <summary>
        /// Resources created per reel for freeze, unfreeze and the reel, and per line for the icon.
        /// </summary>
        public const string BeforeNudgingAnimationPath = "slot/popups/nudgingIcons/freeze.object";
        public const string AfterNudgingAnimationPath = "slot/popups/nudgingIcons/unfreeze.object";
        public const string NudgeIconsPath = "slot/popups/nudgingIcons/icon.object";
        public const string ReelPath = "slot/popups/nudgingIcons/reel.object";
        
        /// <summary>
        /// Filled with the line index to find each icon holder inside the reel resource.
        /// </summary>
        public const string NudgingIconHolderPattern = "nudging_icon_holder_{0}";
        public const string NudgingAnimationSoundNodeId = "nudging";
        /// <summary>
        /// Static and animated states take the nudge length, e.g. 2 gives up_2 and up_2_static;
        /// icon_{0} takes the jackpot index.
        /// </summary>
        public const string NudgingIconStaticUpStatePattern = "up_{0}_static";
        public const string NudgingIconStaticDownStatePattern = "down_{0}_static";
        public const string NudgingIconUpAnimationStatePattern = "up_{0}";
        public const string NudgingIconDownAnimationStatePattern = "down_{0}";
        public const string NudgingIconStatePattern = "icon_{0}";
    }
}

/*
 * Holds the scene object ids, state names and id patterns shared by the picker's builders and
 * configuration. Patterns containing {0} are formatted with a wedge id or a label index, so
 * "win_amount_txt_{0}" with 1 gives "win_amount_txt_1". ResourceIdMapping registers those same ids
 * against the scene path, and its "[0..3]" keys stand for indices 0 through 3.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace OneClickMiniGame.MiniGameContainers.TimeCashFreeSpinsPicker
{
    public class TimeCashFreeSpinsPickerConstants
    {
        public const string AssetTag = "time_cash_freespins_picker_minigame";

        public const string GameSceneContainerId = "game";
        
        /// <summary>
        /// Used both as an object id and as a state name on the "items" object, so the container's
        /// state is named after the winning item.
        /// </summary>
        public const string ItemPattern = "item_{0}";
        /// <summary>
        /// Used for both the object id and the state the action builder waits for, so each item's
        /// animation object must have a state with its own name.
        /// </summary>
        public const string ItemAnimPattern = "item_{0}_anim";
        public const string WinAmountTxtPattern = "win_amount_txt_{0}";
        
        public const string WinStateName = "win";
        public const string ShowStateName = "show";
        public const string HideStateName = "hide";
        
        public const string ShowPopupStateName = "show_popup";
        public const string HidePopupStateName = "hide_popup";

        public const string ItemsId = "items";
        
        /// <summary>
        /// The mapping below repeats this id as a literal, so a rename must change both places.
        /// </summary>
        public const string WinAmountTxtPopup = "txt_freeSpins";
        
        public const string ButtonStartName = "btn_start";

        public const string BackgroundSoundId = "sound_start";
        
        public const string MiniGameResourcePath = "FreeSpinsGameModule/FreeSpinsGame_2/scene@.object";

        /// <summary>
        /// Every id the action builder touches, and the input processor's "root", must appear here,
        /// because the keys are parsed into the set's resource mapping.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            {
                "root",
                new ObjectPath(MiniGameResourcePath, "root")
            },
            {
                GameSceneContainerId,
                new ObjectPath(MiniGameResourcePath, GameSceneContainerId)
            },
            {
                "item_[0..3]",
                new ObjectPath(MiniGameResourcePath, "item_[0..3]")
            },
            {
                "item_[0..3]_anim",
                new ObjectPath(MiniGameResourcePath, "item_[0..3]_anim")
            },
            {
                "win_amount_txt_[0..3]",
                new ObjectPath(MiniGameResourcePath, "win_amount_txt_[0..3]")
            },
            {
                ItemsId,
                new ObjectPath(MiniGameResourcePath, ItemsId)
            },
            {
                "txt_freeSpins",
                new ObjectPath(MiniGameResourcePath, "txt_freeSpins")
            },
            {
                ButtonStartName,
                new ObjectPath(MiniGameResourcePath, ButtonStartName)
            },
            {
                BackgroundSoundId,
                new ObjectPath(MiniGameResourcePath, BackgroundSoundId)
            }
        };
    }
}

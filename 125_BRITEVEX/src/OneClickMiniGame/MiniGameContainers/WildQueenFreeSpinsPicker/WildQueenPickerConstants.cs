/*
 * Names, texts, timing values and ids shared by the picker's builders and configuration. The
 * *Pattern strings are string.Format templates filled with an item or label index.
 * ResourceIdMapping binds each id, or a bracketed index range of ids, to an object path inside the
 * single scene resource. Every name the builders format must therefore fall inside one of these
 * ranges.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace OneClickMiniGame.MiniGameContainers.WildQueenFreeSpinsPicker
{
    public class WildQueenPickerConstants
    {
        public const string AssetTag = "wild_queen_freespins_picker_minigame";

        public const string MiniGameResourcePath = "FreeSpinsGameModule/FreeSpinsGame_0/scene@.object";

        public const string GameSceneContainerId = "game";
        
        /// <summary>
        /// The action builder formats this with WedgeId, and the input processor uses it too.
        /// Indices 0..4 are mapped.
        /// </summary>
        public const string ItemIdPattern = "item_{0}";

        public const string RootId = "root";

        public const string WinAmountTxtPattern = "win_amount_txt_{0}";
        
        public const string MultiplierTxtPattern = "txt_multiplier_{0}";
        
        public const string RandomMultiplierTxtPattern = "txt_multiRandom_{0}";
        
        public const string RandomFreeSpinsTxtPattern = "random_fs_txt_{0}";
        
        public const string RandomWinAmountTxtId = "random_win_amount_txt";

        public const string RandomWinMultiplierTxtId = "txt_multiplier_final";

        public const string WinStateName = "win";

        public const string ShowStateName = "show";

        public const string HideStateName = "hide";

        /// <summary>
        /// MysteryTitleText and SimpleTitleText become txt_title in the click payload, chosen by
        /// whether the played wedge is RandomItemId.
        /// </summary>
        public const string MysteryTitleText = "YOU CHOSE MYSTERY AND WON";

        public const string SimpleTitleText = "YOU CHOSE";

        public const string MysterySoundId = "sound_mystery";

        public const string SimpleSoundId = "sound_choice";

        /// <summary>
        /// Items use indices 0..4, and RandomItemId is the last of them.
        /// </summary>
        public const int ItemsCount = 5;

        /// <summary>
        /// The delay after the random item's win state, compared with SimpleItemAnimationDelay for
        /// every other item.
        /// </summary>
        public const int RandomItemAnimationDelay = 13000;

        public const int SimpleItemAnimationDelay = 450;

        public const int RandomItemId = 4;

        /// <summary>
        /// The item, multiplier, win amount and random multiplier ranges cover indices 0..4, while
        /// random_fs_txt covers 0..9. Only random FsAmounts entries 0..9 therefore have a mapped
        /// label.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            {GameSceneContainerId, new ObjectPath(MiniGameResourcePath, GameSceneContainerId)},
            {RootId, new ObjectPath(MiniGameResourcePath, RootId)},
            {RandomWinAmountTxtId, new ObjectPath(MiniGameResourcePath, RandomWinAmountTxtId)},
            {RandomWinMultiplierTxtId, new ObjectPath(MiniGameResourcePath, RandomWinMultiplierTxtId)},
            {"txt_multiplier_[0..4]", new ObjectPath(MiniGameResourcePath, "txt_multiplier_[0..4]")},
            {"item_[0..4]", new ObjectPath(MiniGameResourcePath, "item_[0..4]")},
            {"win_amount_txt_[0..4]", new ObjectPath(MiniGameResourcePath, "win_amount_txt_[0..4]")},
            {"txt_multiRandom_[0..4]", new ObjectPath(MiniGameResourcePath, "txt_multiRandom_[0..4]")},
            {"random_fs_txt_[0..9]", new ObjectPath(MiniGameResourcePath, "random_fs_txt_[0..9]")}
        };
    }
}

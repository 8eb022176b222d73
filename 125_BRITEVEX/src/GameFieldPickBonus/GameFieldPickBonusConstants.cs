/*
 * Holds the string ids, state names, sound ids and timing numbers for the pick-bonus scene, and
 * builds a table that maps those ids to scene objects under one resource path. PickBonusIdMapping
 * makes a new dictionary on each call. Each key is the same string given to its ObjectPath as the
 * sub-path, so a lookup by id gives the object at that path. The table covers the root, the game,
 * four items with three icons each, a progress panel and a progress bar per item, timers, and
 * background, win and click sounds.
 */
namespace BRITEVEX.GameFieldPickBonus
{
    using System.Collections.Generic;
    using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

    public class GameFieldPickBonusConstants
    {
        public const string BonusHolderId = "FeatureTopMostHolder";
        public const int BonusGameId = 0;
        public const int GoldenSymbolDuration = 542;

        public const string GameId = "game";
        public const string TimerId = "timer";
        public const string Timer1Id = "timer_1";
        public const string ProgressPanelId = "progress_panel";
        public const string ProgressBarId = "progress_bar";
        public const int ProgressBarSize = 10;
        public const string InGameState = "ingame";
        public const string IntroState = "intro";
        public const string DefaultState = "default";
        public const string PlayState = "play";
        public const string FrameAnimId = "win_anim";
        /// <summary>
        /// This prefix is joined after an item key and a slash to form child keys; the mapping
        /// spells out "item_N/set_icon_M" for N from 0 to 3 and M from 0 to 2.
        /// </summary>
        public const string IconIdPattern = "set_icon_";
        public const string WinState = "win";
        /// <summary>
        /// This prefix is followed by an index from 0 to 3 in the mapping keys, for example
        /// "item_2/progress_bar".
        /// </summary>
        public const string ItemIdPattern = "item_";
        public const string IconStatePattern = "icon";
        public const string TextAnimId = "txt_anim";
        public const string RevealTextState = "txt1";
        public const string HideState = "hide";
        public const string ShowState = "show";
        public const string BonusGameGameFieldPickGiven = "BonusGameGameFieldPickGiven";
        public const int ProgressStepDuration = 400;

        public const string SoundWinId = "sound_win";
        public const string SoundProgressMoveId = "sound_progressiv";
        public const string SoundBgId = "sound_bg";
        public const string SoundIconsId = "sound_icons";
        /// <summary>
        /// This prefix plus an index from 0 to 3 gives the four click-sound keys in the mapping,
        /// "sound_click_0" to "sound_click_3".
        /// </summary>
        public const string SoundClickPattern = "sound_click_";

        public const string StartFsCharacterIconId = "character_icon";
        public const string FreeSpinCountText = "txt_freeSpins";
        public const string StartFsGoldIconsIdPattern = "icon_gold_";
        public const int GoldenIconIdModifier = 20;
        public const string ShowConfirmationDialogue = "ShowConfirmationDialogue";

        /// <summary>
        /// The root id is private, so other code reaches the root object only through the "root"
        /// key in the mapping.
        /// </summary>
        private const string RootId = "root";

        /// <summary>
        /// Every ObjectPath takes the given resourcePath, so the same ids resolve to objects in
        /// whichever scene resource the caller passes.
        /// </summary>
        public static Dictionary<string, ObjectPath> PickBonusIdMapping(string resourcePath)
        {
            // The collection initializer calls Add for each entry, so a repeated key throws
            // ArgumentException on every call. Adding items, icons or click sounds needs new
            // entries here with keys that match the built strings exactly.
            return new Dictionary<string, ObjectPath>
            {
                {RootId, new ObjectPath(resourcePath, RootId)},

                {GameId, new ObjectPath(resourcePath, GameId)},
                {"item_[0..3]", new ObjectPath(resourcePath, "item_[0..3]")},
                {TextAnimId, new ObjectPath(resourcePath, TextAnimId)},
                {ProgressPanelId, new ObjectPath(resourcePath, ProgressPanelId)},
                {ProgressBarId, new ObjectPath(resourcePath, ProgressBarId)},
                {FrameAnimId, new ObjectPath(resourcePath, FrameAnimId)},
                {TimerId, new ObjectPath(resourcePath, TimerId)},
                {Timer1Id, new ObjectPath(resourcePath, Timer1Id)},

                {SoundWinId, new ObjectPath(resourcePath, SoundWinId)},
                {SoundProgressMoveId, new ObjectPath(resourcePath, SoundProgressMoveId)},
                {SoundBgId, new ObjectPath(resourcePath, SoundBgId)},
                {SoundIconsId, new ObjectPath(resourcePath, SoundIconsId)},

                {"item_0/set_icon_0", new ObjectPath(resourcePath, "item_0/set_icon_0")},
                {"item_0/set_icon_1", new ObjectPath(resourcePath, "item_0/set_icon_1")},
                {"item_0/set_icon_2", new ObjectPath(resourcePath, "item_0/set_icon_2")},
                {"item_1/set_icon_0", new ObjectPath(resourcePath, "item_1/set_icon_0")},
                {"item_1/set_icon_1", new ObjectPath(resourcePath, "item_1/set_icon_1")},
                {"item_1/set_icon_2", new ObjectPath(resourcePath, "item_1/set_icon_2")},
                {"item_2/set_icon_0", new ObjectPath(resourcePath, "item_2/set_icon_0")},
                {"item_2/set_icon_1", new ObjectPath(resourcePath, "item_2/set_icon_1")},
                {"item_2/set_icon_2", new ObjectPath(resourcePath, "item_2/set_icon_2")},
                {"item_3/set_icon_0", new ObjectPath(resourcePath, "item_3/set_icon_0")},
                {"item_3/set_icon_1", new ObjectPath(resourcePath, "item_3/set_icon_1")},
                {"item_3/set_icon_2", new ObjectPath(resourcePath, "item_3/set_icon_2")},

                {"item_0/progress_panel", new ObjectPath(resourcePath, "item_0/progress_panel")},
                {"item_1/progress_panel", new ObjectPath(resourcePath, "item_1/progress_panel")},
                {"item_2/progress_panel", new ObjectPath(resourcePath, "item_2/progress_panel")},
                {"item_3/progress_panel", new ObjectPath(resourcePath, "item_3/progress_panel")},

                {"item_0/progress_bar", new ObjectPath(resourcePath, "item_0/progress_bar")},
                {"item_1/progress_bar", new ObjectPath(resourcePath, "item_1/progress_bar")},
                {"item_2/progress_bar", new ObjectPath(resourcePath, "item_2/progress_bar")},
                {"item_3/progress_bar", new ObjectPath(resourcePath, "item_3/progress_bar")},

                {"sound_click_0", new ObjectPath(resourcePath, "sound_click_0")},
                {"sound_click_1", new ObjectPath(resourcePath, "sound_click_1")},
                {"sound_click_2", new ObjectPath(resourcePath, "sound_click_2")},
                {"sound_click_3", new ObjectPath(resourcePath, "sound_click_3")}
            };
        }
    }
}

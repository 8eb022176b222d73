/*
 * Holds the identifiers, state names, timing values and jackpot panel settings used by the dice
 * bonus game, and builds the table that maps each resource key to an object path inside a scene
 * resource. Two scene resource paths are defined, each next to an asset tag, and
 * GetResourceMapping takes either one as its root. Most resource keys are the same strings as the
 * constants and point at objects of that same name. Three keys point at objects with other names.
 */
namespace BRITEVEX.Lucky8DiceBonus.BonusGameContainer
{
    using System.Collections.Generic;
    using AnimationBuilder.Implementation.ResourceProviders;
    using BRITEVEX.Contracts.Slots;
    using BRITEVEX.Lucky8DiceBonus.BonusGameContainer.Dto;

    /// <summary>
    /// Содержит константы minigame's
    /// </summary>
    public class Lucky8DiceBonusGameConstants
    {
        /// <summary>
        /// GameId and Popups are both resource keys and the relative paths of two top-level groups,
        /// and the two total-win text ids below are nested under these paths.
        /// </summary>
        public const string GameId = "game";

        public const string Popups = "popups";

        public const string GrandJackotId = "grandJackpot";

        public const string StartButtonId = "btn_back";

        public const string CloseJackpotButtonId = "btn_backToGame_grand";

        public const string CloseBonusButtonId = "btn_backToGame_win";

        public const string GameTotalWinTxtId = "game/txt_totalWin";

        public const string PopupTotalWinTxtId = "popups/txt_totalWin";

        public const string TotalWinId = "total_win_anim";

        public const string ScaleMeterId = "small_win_anim";

        /// <summary>
        /// None of these state names appears as a key in GetResourceMapping, so looking one up in
        /// that table finds nothing.
        /// </summary>
        public const string DefaultState = "default";

        public const string TitleId = "txt_title";

        public const string StaticWinState = "static_1";

        public const string StaticLoseState = "static_0";

        public const string StaticState = "static";

        public const string AnimWinState = "anim_win";

        public const string AnimLoseState = "anim_lose";

        /// <summary>
        /// These timing values are plain integers, and no unit is fixed for them in this class.
        /// </summary>
        public const int DiceRollDelay = 200;

        public const int ScaleMeterStepDuration = 200;

        public const int RollDiceDuration = 1900;

        public const int TotalWinTxtAnimationDuration = 1000;

        public const int AfterWinDelay = 1000;

        public const int BeforeEndPopupDelay = 2000;

        /// <summary>
        /// A DiceCount of 8 matches the dice_[0..7] range in the resource mapping, indices 0
        /// through 7, so changing one without the other leaves them out of step.
        /// </summary>
        public const int DiceCount = 8;

        public const string PlayAgainDiceId = "item_play_again";

        public const string PlayAgainDialogId = "play_again";

        /// <summary>
        /// RollButtonId is this pattern formatted with 0, so string.Format(RollButtonIdPattern, 0)
        /// gives the same key that the resource mapping contains.
        /// </summary>
        public const string RollButtonIdPattern = "btn_item_{0}";

        public const string RollButtonId = "btn_item_0";

        public const string InGameState = "ingame";

        public const string ShowState = "show";

        public const string HideState = "hide";

        public const string IntroState = "intro";

        public const string IntroHideState = "intro_hide";

        public const string AnimState = "anim";

        public const string AnimInitState = "anim_init";

        public const string WinStateId = "win";

        public const string WinHideStateId = "win_hide";

        public const string GrandStateId = "grand";

        public const string GrandHideStateId = "grand_hide";

        public const string ScaleMeterProgressId = "progress";

        public const string Hide0State = "hide_0";

        public const string Hide1State = "hide_1";

        public const string Txt0State = "txt_0";

        public const string Txt1State = "txt_1";

        public const string ScaleMeterAnimId = "progres_anim";

        public const string RootId = "root";

        public const string HelpPages = "help_pages";

        public const string InfoButton = "interact_item_0";

        public const string SoundTotalWinId = "total_win_sound";

        public const string SoundJackpotWinId = "jackpot_sound";

        public const string SoundDiceRollingStartId = "dice_rolling_start";

        public const string SoundDiceRollingId = "dice_rolling_sound";

        public const string SoundDiceRollingEndId = "dice_rolling_end";

        public const string SoundBgId = "sound_bg";

        /// <summary>
        /// A VoiceOverSoundsAmount of 5 matches the voice_over_[0..4] range in the resource
        /// mapping, indices 0 through 4.
        /// </summary>
        public const int VoiceOverSoundsAmount = 5;

        public const string BgAnimId = "bg_anim";

        public const string JackpotTxtId = "lucky8dice_bonus_grand_jackpot_txt";

        public const string AddJackpotPanelEvent = "PersonalJackpots.AddAdditionalPanelInfo";

        public const string RemoveJackpotPanelEvent = "PersonalJackpots.RemoveAdditionalPanelInfo";

        public const string DisposeJackpotPanelEvent = "DisposeLucky8DiceJackpotPanel";

        public const string PersonalJackpotsCloseAllPopups = "PersonalJackpots.CloseAllPopups";

        public const string BonusGameHolderId = "FeatureTopMostHolder";

        /// <summary>
        /// Each asset tag sits next to its scene resource path, and either path can be passed to
        /// GetResourceMapping as the root.
        /// </summary>
        public const string DiceBonusAssetsTag = "dice_bonus_game";

        public const string BonusResourcePath = "DiceModule/Lucky8DiceBonus/game/scene@.object";

        public const string DiceBonusOuterSpaceAssetsTag = "dice_space_bonus_game";

        public const string BonusOuterSpaceResourcePath = "DiceModule/Lucky8SpaceDiceBonus/game/scene@.object";

        /// <summary>
        /// Both panel infos use the same holder id and dispose event, and each maps two keys to the
        /// same jackpot text id, so every listed key resolves to one text object. They differ only
        /// in the key names. As static readonly fields, each instance and its dictionary are shared
        /// by every user of the class.
        /// </summary>
        public static readonly IAdditionalPersonalJackpotPanelInfo JackpotPanelInfo =
            new Lucky8DiceBonusJackpotPanelInfo(
                BonusGameHolderId,
                new Dictionary<string, string>
                {
                    { "am0", JackpotTxtId },
                    { "amsq0", JackpotTxtId }
                },
                DisposeJackpotPanelEvent);

        public static readonly IAdditionalPersonalJackpotPanelInfo JackpotPanelOuterSpaceInfo =
            new Lucky8DiceBonusJackpotPanelInfo(
                BonusGameHolderId,
                new Dictionary<string, string>
                {
                    { "outerSpaceGrand0", JackpotTxtId },
                    { "outerSpaceGrandSQ0", JackpotTxtId }
                },
                DisposeJackpotPanelEvent);

        /// <summary>
        /// Maps an integer index to a page name: indices 0, 4 and 5 map to page_1, indices 2 and 3
        /// map to page_2, and index 1 maps to default. Indices outside 0 to 5 are absent, so an
        /// indexer lookup with one of them throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<int, string> InteractItemsMapping = new Dictionary<int, string>
            {
                { 0, "page_1" },
                { 1, "default" },
                { 2, "page_2" },
                { 3, "page_2" },
                { 4, "page_1" },
                { 5, "page_1" }
            };

        /// <summary>
        /// Builds a new dictionary on every call, so a caller can change the result without
        /// affecting other callers. Each ObjectPath pairs the given resource path with a relative
        /// object path. The collection initializer calls Add, so adding an entry whose key equals
        /// an existing one makes this method throw ArgumentException.
        /// </summary>
        public static Dictionary<string, ObjectPath> GetResourceMapping(string resourcePath)
        {
            var resources = new Dictionary<string, ObjectPath>
            {
                { GameId, new ObjectPath(resourcePath, GameId) },
                { Popups, new ObjectPath(resourcePath, Popups) },
                { StartButtonId, new ObjectPath(resourcePath, StartButtonId) },
                { GameTotalWinTxtId, new ObjectPath(resourcePath, GameTotalWinTxtId) },
                { PopupTotalWinTxtId, new ObjectPath(resourcePath, PopupTotalWinTxtId) },
                { ScaleMeterId, new ObjectPath(resourcePath, ScaleMeterId) },
                { TitleId, new ObjectPath(resourcePath, "txt_roll") },
                { GrandJackotId, new ObjectPath(resourcePath, "anim_jp") },
                { TotalWinId, new ObjectPath(resourcePath, TotalWinId) },
                { PlayAgainDiceId, new ObjectPath(resourcePath, PlayAgainDiceId) },
                { PlayAgainDialogId, new ObjectPath(resourcePath, PlayAgainDialogId) },
                { ScaleMeterAnimId, new ObjectPath(resourcePath, ScaleMeterAnimId) },
                { SoundTotalWinId, new ObjectPath(resourcePath, SoundTotalWinId) },
                { SoundJackpotWinId, new ObjectPath(resourcePath, SoundJackpotWinId) },
                { SoundDiceRollingStartId, new ObjectPath(resourcePath, SoundDiceRollingStartId) },
                { SoundDiceRollingId, new ObjectPath(resourcePath, SoundDiceRollingId) },
                { SoundDiceRollingEndId, new ObjectPath(resourcePath, SoundDiceRollingEndId) },
                { SoundBgId, new ObjectPath(resourcePath, SoundBgId) },
                { RootId, new ObjectPath(resourcePath, RootId) },
                { "dice_[0..7]", new ObjectPath(resourcePath, "dice_[0..7]") },
                { ScaleMeterProgressId, new ObjectPath(resourcePath, ScaleMeterProgressId) },
                { "txt_scaleMeter_[0..8]", new ObjectPath(resourcePath, "txt_[0..8]") },
                { JackpotTxtId, new ObjectPath(resourcePath, JackpotTxtId) },
                { "progress_sound_[0..7]", new ObjectPath(resourcePath, "progress_sound_[0..7]") },
                { "voice_over_[0..4]", new ObjectPath(resourcePath, "voice_over_[0..4]") },
                { HelpPages, new ObjectPath(resourcePath, HelpPages) },
                { InfoButton, new ObjectPath(resourcePath, InfoButton) },
                { RollButtonId, new ObjectPath(resourcePath, RollButtonId) },
                { BgAnimId, new ObjectPath(resourcePath, BgAnimId) },
                { CloseBonusButtonId, new ObjectPath(resourcePath, CloseBonusButtonId) },
                { CloseJackpotButtonId, new ObjectPath(resourcePath, CloseJackpotButtonId) }
            };

            return resources;
        }
    }
}

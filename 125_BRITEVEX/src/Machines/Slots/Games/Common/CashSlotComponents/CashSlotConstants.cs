/*
 * Gathers the shared identifiers of the cash slot games in one static class: reel mode ids,
 * jackpot ids, icon index tables, state and feature ids, event ids, popup paths, child ids and
 * animation set ids. The numeric tables are tied to one another, as the comments below show, so
 * editing one table can require editing another. The `const` values are fixed at compile time. The
 * static readonly collections cannot be reassigned, but their contents can still be changed at run
 * time.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents
{
    public static class CashSlotConstants
    {
        /// <summary>
        /// The two mode ids are the values used by DefaultReelsModeIds and IndependentReelsModeIds
        /// further down.
        /// </summary>
        public const int DefaultReelsModeId = 0;
        public const int IndependentReelsModeId = 1;
        public const int ReelEngineCount = 2;
        public const int RespinsAmountForExplosion = 3;
        public const int PlaySoundSpinDelta = 3;
        public const int SyncFeaturesTime = 200;
        public const int DelayBeforeRespinBegin = 5000;
        public const int MaxRespinValue = 3;
        /// <summary>
        /// Jackpot ids 0 to 3 are the keys of JackpotsName and the values of
        /// IconIndexFastCashJackpots. No icon index maps to GrandJackpotId.
        /// </summary>
        public const int GrandJackpotId = 0;
        public const int MajorJackpotId = 1;
        public const int MinorJackpotId = 2;
        public const int MiniJackpotId = 3;
        public const uint AmountStickyIconForChangeSpinSound = 13;
        /// <summary>
        /// These Min and Max pairs are plain bounds, and nothing here says whether they are
        /// inclusive. The fake pair, 80 and 90, matches the first and last entries of
        /// FastCashIconFakeReelsRespinIndexes. The value 35 is the highest key in
        /// IconIndexFastCashJackpots.
        /// </summary>
        public const int MinRangeFastCashIconForRespin = 25;
        public const int MaxRangeFastCashIconForRespin = 35;
        public const int MinRangeFakeFastCashIconForRespin = 80;
        public const int MaxRangeFakeFastCashIconForRespin = 90;
        public const int MinRangeSimpleIconForRespin = 47;
        public const int MaxRangeSimpleIconForRespin = 57;

        /// <summary>
        /// Each jackpot tier except grand has two icon indexes: 22 and 33 give mini, 23 and 34 give
        /// minor, 24 and 35 give major. Reading any other index through the indexer throws
        /// KeyNotFoundException, so use TryGetValue or ContainsKey for icons that may not be
        /// jackpot icons.
        /// </summary>
        public readonly static Dictionary<int, int> IconIndexFastCashJackpots = new Dictionary<int, int>
        {
            {33, MiniJackpotId},
            {34, MinorJackpotId},
            {35, MajorJackpotId},
            {24, MajorJackpotId},
            {23, MinorJackpotId},
            {22, MiniJackpotId}
        };

        /// <summary>
        /// Lists exactly the two keys that IconIndexFastCashJackpots maps to MajorJackpotId. Keep
        /// both tables in step when you change either one.
        /// </summary>
        public readonly static int[] MajorJackpotWinIconIns =
        {
            35, 24
        };

        /// <summary>
        /// Sixteen indexes: 14 to 21 and 25 to 32. This leaves out 22 to 24 and 33 to 35, which are
        /// the jackpot icons in IconIndexFastCashJackpots.
        /// </summary>
        public readonly static int[] FastCashIconIndexes =
        {
            14,
            15,
            16,
            17,
            18,
            19,
            20,
            21,
            25,
            26,
            27,
            28,
            29,
            30,
            31,
            32
        };

        /// <summary>
        /// Eleven consecutive indexes, 80 through 90, the same span as
        /// MinRangeFakeFastCashIconForRespin to MaxRangeFakeFastCashIconForRespin.
        /// </summary>
        public readonly static int[] FastCashIconFakeReelsRespinIndexes =
        {
            80,
            81,
            82,
            83,
            84,
            85,
            86,
            87,
            88,
            89,
            90
        };

        /// <summary>
        /// Gives a lowercase name for each of the four jackpot ids, including grand.
        /// </summary>
        public readonly static Dictionary<int, string> JackpotsName = new Dictionary<int, string>
        {
            {MiniJackpotId, "mini"},
            {MinorJackpotId, "minor"},
            {MajorJackpotId, "major"},
            {GrandJackpotId, "grand"},
        };

        #region FeatureSetId

        public const string FreeSpinStateId = "free_spin";
        public const string ShowFsStateId = "showFS";
        public const string ShowFsEndStateId = "showEnd";
        public const string OneFsStateId = "fs_one";
        public const string ManyFsStateId = "fs_many";
        #endregion

        #region Slot.Config
        /// <summary>
        /// Both the "regular" and the "freespins" keys map to DefaultReelsModeId. Because the
        /// dictionary is static, entries added or removed at run time are seen by every user of it.
        /// </summary>
        public readonly static Dictionary<string, int> DefaultReelsModeIds = new Dictionary<string, int>
        {
            { "regular", DefaultReelsModeId },
            { "freespins", DefaultReelsModeId }
        };

        /// <summary>
        /// Same keys as DefaultReelsModeIds, but both map to IndependentReelsModeId.
        /// </summary>
        public readonly static Dictionary<string, int> IndependentReelsModeIds = new Dictionary<string, int>
        {
            { "regular", IndependentReelsModeId },
            { "freespins", IndependentReelsModeId }
        }; 
        #endregion

        #region Popup

        public const string WildsAddedPopupPath = "slot/popups/wildAdded/scene.object";
        public const string FinishAnimationPopupPath = "slot/popups/coinGrabFinish/scene.object";
        public const string WinCoinGrabPopupPath = "slot/popups/freespins/win/MoneyCaseWin.object";
        public const string WelcomeCoinGrabPopupPath = "slot/popups/freespins/win/CoinGrab.object";
        public const string StartFSPopupPath = "slot/popups/freespins/win/start.object";
        public const string RetriggerFSPopupPath = "slot/popups/freespins/win/retrigger.object";
        public const string WinFSPopupPath = "slot/popups/freespins/win/win.object";
        /// <summary>
        /// The {0} placeholder is meant for string.Format. For example,
        /// string.Format(ReelsJackpotWinPopupPathPattern, "major") yields
        /// "slot/popups/jackpotWin/major.object".
        /// </summary>
        public const string ReelsJackpotWinPopupPathPattern = "slot/popups/jackpotWin/{0}.object";
        public const string GrandJackpotWinPopupPath = "slot/popups/jackpotGrand/scene.object";
        #endregion

        #region EventIds
        public const string ExpandingWildFeatureSetId = "Expanding Wild";
        public const string CoinsGrabFeatureId = "CoinsGrabFeature";
        public const string PlayFreeSpinBackgroundSoundEventId = "PlayFreeSpinBackgroundSoundEvent";
        public const string StopFreeSpinBackgroundSoundEventId = "StopFreeSpinBackgroundSoundEvent";
        public const string CloseFreeSpinEndPopupEventId = "CloseFreeSpinEndPopupEvent";
        public const string RespinBeginEventId = "RespinBegin";
        public const string RespinEndEventId = "RespinEnd";
        public const string RespinResetTotalWinEventId = "RespinUpdateTotalWin";
        public const string ShowMoneyCasePopupEventId = "ShowMoneyCasePopupEvent";
        public const string RespinFeatureFinishEventId = "RespinFeatureFinish";
        public const string ChangeEngineEventId = "ChangeEngineRespinFeature";
        public const string ShowWelcomeCoinGrabPopupEventId = "ShowWelcomeCoinGrabPopupEvent";
        public const string ShowLoseCoinGrabPopupEventId = "ShowLoseCoinGrabPopupEvent";
        public const string ShowWinCoinGrabPopupEventId = "ShowWinCoinGrabPopupEvent";
        public const string ShowRetriggerCoinGrabPopupEventId = "ShowRetriggerCoinGrabPopupEvent";
        public const string ShowGrandJackpotPopupEventId = "ShowGrandJackpotPopupEvent";
        public const string CashLinkRewardObtained = "CashLinkRewardObtainedEvent";
        public const string ShowCashLinkPopup = "ShowCashLinkPopupEvent";

        #endregion

        #region RootChildId

        public const string JackpotPanelId = "jackpot_panel";
        public const string MessengerId = "messenger";
        public const string ExplosionId = "explosion";
        public const string CounterId = "numm_fs";
        public const string SaluteId = "salute";
        public const string EmotionCoinsGrabId = "emotion_coins_grab";
        /// <summary>
        /// Pattern with a {0} placeholder. For example, formatting it with 2 gives "emotion_cg_2".
        /// </summary>
        public const string SoundCoinsGrabPattern = "emotion_cg_{0}";
        public const string WinAmountId = "win_amount";
        public const string CoinsGrabFeatureHolderId = "feature_holder_coingrab";
        public const string CoinsGrabFeatureLogoId = "RS_logo";
        /// <summary>
        /// This is a numeric limit, even though it sits in the child id region.
        /// </summary>
        public const int MaxIconCount = 100;
        public const string FrameAnimRenderId = "frame_anim";
        public const string SoundFrameId = "sound_frame";
        public const string LightingAnimRenderId = "lighting_anim";
        public const string SparkRenderId = "spark_anim";
        public const string SoundLightningId = "sound_lightning";
        /// <summary>
        /// Pattern with a {0} placeholder, formatted in the same way as SoundCoinsGrabPattern.
        /// </summary>
        public const string SoundLightningPattern = "sound_lightning_{0}";
        public const string AdditionalElementsId = "additionalElements";

        #endregion

        #region GlobalAnimationSetId

        public const string IntroSetAfterScatterMiniGameId = "IntroSetAfterScatterMiniGame";
        public const string IntroSetAfterBonusGameId = "IntroSetAfterBonusGame";

        #endregion

        #region EntityAnimationSetId

        public const string EachSpinAnimSetId = "EachSpin";
        public const string SetRespinReelsBackgroundId = "SetRespinReelsBackground";
        public const string SetDefaultReelsBackgroundId = "SetDefaultReelsBackground";
        /// <summary>
        /// Pattern with a {0} placeholder. For example, formatting it with 3 gives
        /// "UpdateCounterSpin3".
        /// </summary>
        public const string UpdateCounterPattern = "UpdateCounterSpin{0}";

        #endregion

        #region StateId
        public const string RespinStateId = "respin";
        public const string RespinCompleteStateId = "rs_finish";
        public const string OneRespinStateId = "rs_one";
        public const string ManyRespinStateId = "rs_many";
        public const string GameManiaStateId = "game_mania";
        public const string ShowFrameState = "show_frame";
        public const string ShowLightningState = "show_lightning";
        public const string CoinGrabStateId = "coinGrab";
        public const string ShowWithBtnStateId = "show_with_btn";
        #endregion

        /// <summary>
        /// Suffix string for coin grab big icons.
        /// </summary>
        public const string CoinGrabBigIconPostfix = "_big";
    }
}

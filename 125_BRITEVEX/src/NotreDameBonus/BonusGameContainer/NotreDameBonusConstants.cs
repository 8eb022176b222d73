/*
 * Gathers the fixed values the bonus uses: the asset tag and game id, the three scene files, and
 * the table that maps resource ids to objects inside those scenes. It also holds the wheel's
 * animation setup and the ids, state names, reward types and sound keys that the data builder,
 * input processor and other code look up. The ids are plain strings matched against the mapping
 * keys, so renaming a key means renaming it in both places.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.NotreDameBonus.BonusGameContainer
{
    public class NotreDameBonusConstants
    {
        public const string AssetTag = "notre_dame_bonus";
        public const string BonusGameHolderId = "FeatureTopMostHolder";
        public static int BonusGameId = 3;
        /// <summary>
        /// These are the three scene files loaded for the bonus; each ObjectPath in the mapping
        /// below points into one of them. BonusResourcePath, StartPopupResourcePath and
        /// EndPopupResourcePath repeat the same strings, so all of them must change together.
        /// </summary>
        public static string[] BonusResourcePaths =
        {
            "MultiWheel/NotreDame/game/scene@.object",
            "MultiWheel/NotreDame/game/scene_start@.object",
            "MultiWheel/NotreDame/game/scene_end@.object"
        };

        /// <summary>
        /// Keys are the ids passed to GetObjectById; values name the scene file and the object path
        /// inside it. Popup entries live in the start and end scenes, and every other entry lives
        /// in the main scene.
        /// </summary>
        public static Dictionary<string, ObjectPath> BonusResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            {"start_popup", new ObjectPath("MultiWheel/NotreDame/game/scene_start@.object", "start_popup")},
            {"btn_start", new ObjectPath("MultiWheel/NotreDame/game/scene_start@.object", "btn_start")},
            {"end_popup", new ObjectPath("MultiWheel/NotreDame/game/scene_end@.object", "end_popup")},
            {"first_visit_ticket", new ObjectPath("MultiWheel/NotreDame/game/scene_end@.object", "first_visit_ticket")},
            {"btn_backToGame", new ObjectPath("MultiWheel/NotreDame/game/scene_end@.object", "btn_backToGame")},
            {"txt_totalWin", new ObjectPath("MultiWheel/NotreDame/game/scene_end@.object", "txt_totalWin")},
            {"formula_txt", new ObjectPath("MultiWheel/NotreDame/game/scene_end@.object", "formula_txt")},
            {"total_prize", new ObjectPath("MultiWheel/NotreDame/game/scene_end@.object", "total_prize")},
            {"root", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "root")},
            {"item_0", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "item_0")},
            {"average_bet_label", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "average_bet_label")},
            {"txt_bet", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "txt_bet")},
            {"average_bet", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "average_bet")},
            {"total_multiplier", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "total_multiplier")},
            {"txt_spinsLeft", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "txt_spinsLeft")},
            {"spins_left", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "spins_left")},
            {"segment_win", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "segment_win")},
            {"win_multiplier", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "win_multiplier")},
            {"wheel", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "wheel")},
            {"ticker", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "ticker")},
            {"btn_moreInfo", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "btn_moreInfo")},
            {"btn_close", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "btn_close")},
            {"helpPage", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "helpPage")},
            {"sound_background", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "sound_background")},
            {"sound_ticker", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "sound_ticker")},
            {"sound_randomSet_0", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "sound_randomSet_0")},
            {"sound_randomSet_1", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "sound_randomSet_1")},
            {"segment_[0..7]", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "segment_[0..7]")},
            {"segment_txt_collect_[0..7]", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "segment_[0..7]/txt_collect")},
            {"segment_txt_multiplier_[0..7]", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "segment_[0..7]/txt_multiplier")},
            {"segment_txt_pick_[0..7]", new ObjectPath("MultiWheel/NotreDame/game/scene@.object", "segment_[0..7]/txt_pick")}
        };

        /// <summary>
        /// Holds one rotation factory for the wheel object, built from WheelSectorCount and
        /// BaseWheelRotationTime. Those two are const, so their values are fixed at compile time,
        /// and declaring them below this static field does not leave them unset during static
        /// initialization.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider = new Dictionary<string, ISectorWheelRotationAnimationFactory>
        {
            {"wheel", new SectorWheelRotationAnimationFactory("wheel", WheelSectorCount, 
            true, BaseWheelRotationTime) }
        };

        /// <summary>
        /// The eight sectors match the eight indices spanned by the segment_[0..7] entries in the
        /// mapping.
        /// </summary>
        public const int WheelSectorCount = 8;
        public const int BaseWheelRotationTime = 1000;
        public const int DelayBeforeFinishPopup = 3000;

        /// <summary>
        /// This is the id of the scene root; the input processor searches under this node for the
        /// close and info buttons.
        /// </summary>
        public const string BonusMainElement = "root";

        /// <summary>
        /// Unlike AverageBetLabelId, the values "bet" and "average" below are not keys of the
        /// mapping.
        /// </summary>
        public const string AverageBetLabelId = "average_bet_label";
        public const string BetStateId = "bet";
        public const string AverageStateId = "average";
        public const string TextBetId = "txt_bet";
        public const string TextAverageBetId = "average_bet";
        public const string TextTotalMultiplierId = "total_multiplier";
        public const string TextSpinsLeftId = "txt_spinsLeft";
        public const string SpinsLeft = "spins_left";
        public const string SegmentWin = "segment_win";
        public const string WinMultiplier = "win_multiplier";
        public const string StartPopupId = "start_popup";
        public const string EndPopupId = "end_popup";
        public const string StartButtonId = "btn_start";
        public const string BackToGameButtonId = "btn_backToGame";
        /// <summary>
        /// The spin button is the scene object item_0; the input processor reports a tap on any
        /// button other than close or info as a Play action.
        /// </summary>
        public const string ButtonSpin = "item_0";
        public const string WheelId = "wheel";
        public const string Ticker = "ticker";
        /// <summary>
        /// These are format strings for per-segment ids. For example,
        /// string.Format(SegmentTxtMultiplierPattern, 3) gives segment_txt_multiplier_3, an index
        /// inside the 0..7 range of the matching mapping entry, whose object path is
        /// segment_[0..7]/txt_multiplier.
        /// </summary>
        public const string SegmentPattern = "segment_{0}";
        public const string SegmentTxtCollectPattern = "segment_txt_collect_{0}";
        public const string SegmentTxtMultiplierPattern = "segment_txt_multiplier_{0}";
        public const string SegmentTxtPickPattern = "segment_txt_pick_{0}";
        public const string PlusPickState = "plus_pick";
        public const string TotalPrizeId = "total_prize";
        public const string TicketId = "first_visit_ticket";

        public const int StartVoiceOversAmount = 8;
        public const int InGameVoiceOversAmount = 10;
        public const int DelayBeforeVo = 100;

        /// <summary>
        /// Both voice-over keys resolve through the mapping to sound objects in the main scene, as
        /// do BgSound and TickerSound.
        /// </summary>
        public const string StartVoiceOvers = "sound_randomSet_0";
        public const string InGameVoiceOvers = "sound_randomSet_1";
        /// <summary>
        /// string.Format(VoiceOversTimerPattern, 2) gives timer_2; VoiceOversTimerStatePattern is
        /// the same prefix without the placeholder.
        /// </summary>
        public const string VoiceOversTimerPattern = "timer_{0}";
        public const string VoiceOversTimerStatePattern = "timer_";
        public const string BgSound = "sound_background";
        public const string TickerSound = "sound_ticker";

        /// <summary>
        /// The data builder matches these exactly against RewardDto.type: multiplier rewards are
        /// summed or read per item, and extra-pick rewards set an item's extra picks.
        /// </summary>
        public const string CoinsMultiplierReward = "COINS_MULTIPLIER";
        public const string ExtraPicksReward = "EXTRA_PICKS";

        public const string BonusResourcePath = "MultiWheel/NotreDame/game/scene@.object";
        public const string StartPopupResourcePath = "MultiWheel/NotreDame/game/scene_start@.object";
        public const string EndPopupResourcePath = "MultiWheel/NotreDame/game/scene_end@.object";
    }
}

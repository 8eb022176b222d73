/*
 * Names the bonus scene's nodes, animation states, sounds, resource paths and events in one place,
 * and maps node ids to their location in the bonus scene resource. Entries ending in Pattern hold
 * a {0} placeholder that is filled with string.Format. The input processor uses MainScene and
 * ItemIdPattern to find the pick buttons.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.Utils.Extensions;

namespace BRITEVEX.Machines.Games.Game503.Bonus
{
    public static class GetMeAStoryJPBonusConstants
    {
        public const string MainScene = "main";
        public const string PickerCounter = "picks_txt";
        public const string PickCountText = "picks_numm";

        /// <summary>
        /// The input processor passes ItemIdPattern and 0 to GetAllChildByPattern and uses each
        /// found node's array position as its pick id.
        /// </summary>
        public const string FlyItemsPattern = "fly_{0}";
        public const string ItemIdPattern = "item_{0}";
        public const string PinIdPattern = "pin_{0}";

        public const string LastPickState = "pick";
        public const string ManyPickState = "picks";
        public const string CompletePickState = "completed";
        public const string CoinsState = "coins";
        public const string GoldItemState = "gold_win";
        public const string GoldItemTransitionState = "gold_transition";
        public const string GoldItemWithJpState = "gold_with_jackpot";
        /// <summary>
        /// For example, string.Format(JackpotStatePattern, 3) gives "jackpot_3"; the dimm and
        /// static patterns below are formatted the same way.
        /// </summary>
        public const string JackpotStatePattern = "jackpot_{0}";
        public const string DimmGoldState = "dimm_gold";
        public const string DimmCoinsState = "dimm_coins";
        public const string DimmJackpotStatePattern = "dimm_jackpot_{0}";
        public const string StaticGoldItemState = "static_gold";
        public const string StaticCoinsState = "static_coins";
        public const string StaticJackpotStatePattern = "static_jackpot_{0}";

        public const string BgSound = "sound_bg";
        public const string SoundDoubleSparkle = "sound_double_sparkle";
        public const string RandomVoiceOvers = "sound_randomSet";
        public const string VoiceOversTimerPattern = "timer_{0}";
        /// <summary>
        /// Same prefix as VoiceOversTimerPattern but without the placeholder.
        /// </summary>
        public const string VoiceOversTimerStatePattern = "timer_";
        public const int VoiceOversAmount = 9;

        public const int DelayBeforeVo = 100;
        public const int FlyDuration = 700;

        public const string BonusResourcePath = "bonus/round0/scene.object";
        /// <summary>
        /// For example, formatting with 2 gives "bonus/win/jackpot/scene_jackpot2.object".
        /// </summary>
        public const string BonusJackpotPathPattern = "bonus/win/jackpot/scene_jackpot{0}.object";
        public const string WinScenePath = "bonus/win/scene.object";
        public const string TotalWinData = "TotalWin";
        public const string IdData = "Id";
        public const string ShowBonusWinPopupEvent = "ShowBonusWinPopup";
        public const string ShowBonusJackpotPopupEvent = "ShowBonusJackpotPopup";

        /// <summary>
        /// Every entry points into BonusResourcePath; the jackpot and win scene paths are not
        /// mapped here. Three keys are built with the literal range token "[0..11]", so
        /// ItemIdPattern yields "item_[0..11]" as both the key and the node id. Expanding that
        /// token is left to ObjectPath and the resource provider.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceMapping = new Dictionary<string, ObjectPath>()
        {
            { MainScene, new ObjectPath(BonusResourcePath, MainScene) },
            { string.Format(ItemIdPattern, "[0..11]"), new ObjectPath(BonusResourcePath, string.Format(ItemIdPattern, "[0..11]")) },
            { string.Format(PinIdPattern, "[0..11]"), new ObjectPath(BonusResourcePath, string.Format(PinIdPattern, "[0..11]")) },
            { string.Format(FlyItemsPattern, "[0..11]"), new ObjectPath(BonusResourcePath, string.Format(FlyItemsPattern, "[0..11]")) },
            { PickerCounter, new ObjectPath(BonusResourcePath, PickerCounter) },
            { PickCountText, new ObjectPath(BonusResourcePath, PickCountText) } ,
            { BgSound, new ObjectPath(BonusResourcePath, BgSound) },
            { RandomVoiceOvers, new ObjectPath(BonusResourcePath, RandomVoiceOvers) },
            { SoundDoubleSparkle, new ObjectPath(BonusResourcePath, SoundDoubleSparkle) }
        };
    }
}

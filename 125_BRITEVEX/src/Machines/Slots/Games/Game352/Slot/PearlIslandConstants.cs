/*
 * Holds the game's shared numbers, scene node ids, animation state ids and sound ids as constants,
 * plus one static array and one scene path. Code in this document reads them by name. The jackpot
 * popup compares against BigJackpotId, and the icon enumerator fills reels with
 * FakeReelsReplacingIconId. The icon model picks sound columns with IconModelRegularSoundType and
 * IconModelExplodeSoundType, and takes its animation names from AnimationName and
 * ExplodeAnimationName. The background sound component posts StartZeroVolWinSoundState. Several
 * ids share the same text, such as "default" and "show", yet stay separate names so each can
 * change alone; const values are copied into calling code at compile time, so a changed value
 * needs every user rebuilt.
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    public class PearlISlandConstants
    {
        public const int CoinsFlyTime = 1000;
        /// <summary>
        /// The jackpot popup treats only BigJackpotId (8) as the giant case, so 7 or any other
        /// value gives isGiant false there.
        /// </summary>
        public const int SmallJackpotId = 7;
        public const int BigJackpotId = 8;

        public const string AnimationName = "anim0";
        public const string ExplodeAnimationName = "anim1";

        /// <summary>
        /// Matches row 11 of the icon model's SoundStrings table, whose two columns both hold
        /// ScatterTwinkSoundId.
        /// </summary>
        public const int ScatterTwinkSoundIndex = 11;

        /// <summary>
        /// Row 1 of the icon model's SoundStrings table holds the scatter sound pair, matching this
        /// id.
        /// </summary>
        public const int ScatterIconId = 1;
        /// <summary>
        /// The icon enumerator writes this value into every position of every start reel.
        /// </summary>
        public const int FakeReelsReplacingIconId = 10;

        public static readonly int[] ScatterReels = new[] { 0, 2, 4 };

        public const string ScatterIconExplodeSoundId = "special";
        public const string WildIconExplodeSoundId = "special_wild";
        public const string HiIconExplodeSoundId = "hi";
        public const string LowIconExplodeSoundId = "low";
        public const string HiIconSoundId = "icon_hi";
        public const string LowIconSoundId = "icon_low";
        public const string ScatterTwinkSoundId = "scatter_twink";
        public const string ScatterIconSoundId = "icon_1_0";
        public const string WildIconSoundId = "icon_2_0";

        /// <summary>
        /// Strings here and below with a {0} placeholder are composite format patterns, e.g.
        /// string.Format(PerReelIconScatterPattern, 2) gives "scatter_2".
        /// </summary>
        public const string PerReelIconScatterPattern = "scatter_{0}";

        public const string IconAnimDeafultStateId = "default";
        public const string IconAnimTwinkStateId = "twink";

        public const string FeatureJackpotPopupWinAmountTextId = "txt_totalWin";
        public const string FeatureJackpotPopupBackButtonId = "btn_backToGame";
        public const string FeatureJackpotPopupGiantState = "jackpot_giant";
        public const string FeatureJackpotPopupBigState = "jackpot_big";
        public const string StartZeroVolWinSoundState = "sound_0";

        public const string ProgressivePearlProgressBarId = "pearl_progress_bar";
        public const string ShineProggresBarId = "shine_proggres_bar";
        public const string ProgressivePearlWin = "pearl_win";
        public const string ProgressiveShineWin = "shine_win";
        public const string ProgressiveStarEffect = "star_effect";
        public const string ProgressiveSplashCoins = "splash_coins";
        public const string ProgressiveFeatureTooltip = "feature_tooltip";
        public const string ProgressiveTubeProgressBar = "tube_progress_bar";
        public const string ProgressiveRtWaterEffect = "RT_water_effect";
        public const string ProgressiveWaterSplash = "water_splash";
        public const string ProgressiveWinFly = "win_fly";

        public const string ProgressiveTxtPearlWinTextPattern = "txt_win_{0}";
        public const string ProgressivePinCentersPattern = "pin_win_{0}";
        public const string ProgressiveBubblesPattern = "bubbles_{0}";
        public const string ProgressiveSoundWaterPattern = "sound_water_{0}";
        public const string ProgressiveSoundFlyPattern = "sound_fly_{0}";

        public const string ProgressiveTimer = "timer";
        public const string ProgressiveFsTimer = "timer_fs";

        public const string ProgressiveTransitionSound = "sound_progress_fs";

        public const string ProgressiveWinFlyTarget = "WinValueTxt";

        public const string TubeProgressBarDefaultStateId = "default";
        public const string TransitionPopupShowStateId = "show";
        public const string TransitionPopupDefaultStateId = "default";
        public const string TransitionSoundDefaultStateId = "default";
        public const string TransitionSoundPlayStateId = "play";

        /// <summary>
        /// Equals PearlProgressBarLoseAnimStateIdPattern formatted with ProgressiveTopStageIndex:
        /// "anim_{0}_lose" with 8 gives "anim_8_lose", so changing one without the other makes them
        /// disagree.
        /// </summary>
        public const string PearlProgressBarTopLoseStateId = "anim_8_lose";

        public const string TimerDefaultStateId = "default";
        public const string TimerStateIdPattern = "win_{0}";
        public const string PearlWinTextTwinkStateId = "twink";
        public const string ShineProggresBarToFsSwitchStateId = "fs";
        public const string PearlProgressBarWinAnimStateIdPattern = "anim_{0}_win";

        public const double WaitShowTextDurationMultiplier = 0.2;
        public const double WaitWinDurationMultiplier = 0.6;

        public const int ProgressiveWaterSoundForBigJackpotIndex = 3;
        public const int ProgressiveWaterSoundForSmallJackpotIndex = 2;
        public const int ProgressiveWaterSoundForUsualWinIndex = 1;
        public const int ProgressiveWaterSoundForLoseIndex = 0;

        /// <summary>
        /// These equal PearlWinStateIdPattern formatted with 5 and 4, e.g. "pearl_win_{0}" with 5
        /// gives "pearl_win_5"; the looped ids add "_loop".
        /// </summary>
        public const string ProgressiveBarPearlWinTopStateId = "pearl_win_5";
        public const string ProgressiveBarPearlWinTopLoopedStateId = "pearl_win_5_loop";
        public const string ProgressiveBarPearlWinTopSmallStateId = "pearl_win_4";
        public const string ProgressiveBarPearlWinTopSmallLoopedStateId = "pearl_win_4_loop";
        public const string ProgressiveStarEffectDefaultStateId = "default";

        /// <summary>
        /// The win minimum (3) sits one above the lose maximum (2), leaving no stage value between
        /// them.
        /// </summary>
        public const int ProgressiveMinimumStageForWin = 3;
        public const int ProgressiveMaximumStageForLose = 2;
        
        public const int ProgressiveFlySoundForJackpotIndex = 1;
        public const int ProgressiveFlySoundForPegularIndex = 0;
        public const int ProgressiveTopStageIndex = 8;
        public const string ProgressiveTooltipBottomStateId = "show_0";
        public const string ProgressiveTooltipMiddleStateId = "show_1";
        public const string ProgressiveTooltipTopStateId = "show_2";
        public const string ProgressiveTooltipEndStateId = "end";
        public const string ProgressiveTooltipDefaultStateId = "default";
        public const string ProgressiveShineProgressBarBlinkStateId = "blink";
        public const string ProgressiveShineProgressBarStaticStateId = "static";


        public const int ProgressiveProgressToWinPosDelta = 3;
        public const string ProgressiveWinFlyShowStateId = "show";
        public const string ProgressiveWinFlyDefaultStateId = "default";
        public const string ProgressiveSplashCoinsDefaultStateId = "default";
        public const string SoundPlayStateId = "play";
        public const string PearlProgressBarLoseAnimStateIdPattern = "anim_{0}_lose";
        public const double LoseStateDurationMultiplier = 0.8;

        public const string ProgressiveBubblesDefaultStateId = "default";
        public const string ProgressiveTubeProgressBarDefaultStateId = "default";
        public const string ProgressivePearlProgressBarDefaultStateId = "default";
        public const string StarEffectShowStateId = "show";
        public const string SplashCoinsShowStateId = "show";
        public const string WaterSplashShowStateId = "show";
        public const string ShineProggresBarShowStateId = "show";
        public const string WaterSplashDefaultStateId = "default";
        public const string ShineProggresBarEndStateId = "end";
        public const string ShineProggresBarDefaultStateId = "default";
        public const string ProgressiveBubblesShowStateId = "show";

        public const string PearlStaticWaterActionStateIdPattern = "static_{0}";
        public const string PearlStaticBallShineActionStateIdPattern = "shine_{0}";
        public const string PearlShineLoopedBallShineActionStateIdPattern = "shine_{0}_loop";
        public const string PearlWinStateIdPattern = "pearl_win_{0}";

        /// <summary>
        /// Column indices into the icon model's two-column sound table: 0 picks the regular sound,
        /// 1 the explode sound.
        /// </summary>
        public const int IconModelRegularSoundType = 0;
        public const int IconModelExplodeSoundType = 1;

        /// <summary>
        /// FullProgressiveStatesCount is one more than ProgressiveStatesLength, 7 against 6.
        /// </summary>
        public const int ProgressiveStatesLength = 6;
        public const int FullProgressiveStatesCount = 7;

        public const string TransitionPopupPath = "slot/popups/progress_bar_transition/scene.object";
    }
}

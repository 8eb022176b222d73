/*
 * Shared string ids, response keys, timings and layout values for the tally box bonus. Scene
 * element ids and animation state names are matched against the loaded bonus scene, and sound ids
 * select its sounds. Server response keys name the values read from the bonus response. The "{0}"
 * templates are format strings that need an index or value filled in before use. Every member is a
 * compile-time constant except the two Vector2D control points, which are static readonly because
 * a struct instance cannot be const.
 */
using Monosyne;

namespace BRITEVEX.Machines.Slots.Bonus.TallyBoxBonus
{
	internal static class TallyBoxBonusConstants
    {
	    /// <summary>
	    /// Integer codes for the two coin faces, kept apart from the "head" and "tail" state
	    /// strings below.
	    /// </summary>
	    public const int HeadCoinValue = 0;
	    public const int TailCoinValue = 1;

        public const string HeadsButtonId = "btn_heads";
        public const string TailsButtonId = "btn_tails";

        /// <summary>
        /// For example, string.Format(CoinsIdTemplate, 3) gives "coin_3", matching the CoinIndex in
        /// TallyBoxBonusCoinState.
        /// </summary>
        public const string CoinsIdTemplate = "coin_{0}";
        public const string HeadCoinState = "head";
        public const string TailCoinState = "tail";
        public const string DownState = "down";
	    public const string DisappearState = "disappear";
		public const string LockState = "lock";

		public const string IntroStaticState = "intro_static";

	    public const string InitialHeadsState = "initial_heads";
	    public const string DisappearHeadsState = "disappear_head";

	    public const string InitialTailsState = "initial_tails";
	    public const string DisappearTailsState = "disappear_tail";

        /// <summary>
        /// The state name for each rotation depends on the face the coin starts on and the face it
        /// lands on, so it must be picked from both values rather than from the final face alone.
        /// </summary>
        public const string RotateFromTailToHeadCoinState = "animl_heads";
        public const string RotateFromTailToTailCoinState = "animl_tails";
        public const string RotateFromHeadToHeadCoinState = "animl_heads_heads";
		public const string RotateFromHeadToTailCoinState = "animl_tails_heads";
        public const string WinTailsState = "win_tail";
        public const string WinHeadsState = "win_head";
        public const string WinRenderTargetId = "render_3";
        public const string WinRenderTargetShowState = "show_3";

		/// <summary>
		/// The top-level variant adds a "1_" segment before the index, so these two templates
		/// produce different ids for the same index.
		/// </summary>
		public const string TallyBoxMultiplayerIdTemplate = "multiplayer_{0}";
		public const string TopLevelTallyBoxMultiplayerIdTemplate = "multiplayer_1_{0}";
		public const string TallyBoxWinState = "animation";
		public const string TallyBoxDarkState = "dark";
		public const string TallyBoxBrightState = "bright";
		public const string TallyBoxRestoreBrightState = "bright_static";
		public const string TallyBoxRenderTargetId = "render_0";
		public const string TallyBoxRenderTargetShowState = "show_0";


		/// <summary>
		/// These keys must match the names the server uses in the bonus response. A mismatch means
		/// the value is simply not found.
		/// </summary>
		public const string StayCoinsResponseKey = "FuFuCoins";
        public const string LoseCoinsResponseKey = "NotWinFuFuCoins";
		public const string TallyBoxInitial = "TallyBoxMultipliers";
		public const string TallyBoxCurrentStepKey = "TallyBoxCurrentStep";


        /// <summary>
        /// The id template uses a lower-case "x" and the display format an upper-case "X". For
        /// example, 5 becomes the id "x5" and the text "X5".
        /// </summary>
        public const string TallyBoxTextIdTemplate = "x{0}";
		public const string TallyBoxTextStringFormat = "X{0}";

		public const string TallyBoxCoinsCountKey = "TallyBoxCoinsCount";

		public const string TallyBoxWinCoinsIdTemplate = "tallyCoins_{0}";

		public const string PrizeTextBoxId = "prize";
		public const string InitialWinAmountResponseKey = "BetAmount";
		public const string FlyParticleIdTemplate = "icon_{0}";
		public const string FlyParticlePinCentreIdTemplate = "multiplayer_pin_{0}";
		public const string PrizeTextParentId = "prize_parent";
	    public const string PrizeTextBoxMultiplayerAnimationState = "multiplayer_increase_anim";
	    public const string PrizeTextBoxAnimationState = "final_prize";
	    public const string PrizeTextBoxFinalAnimationState = "final_prize_inc";
	    public const string TallyTextBoxMultiplayerTemplate = "{0}x";
	    public const string PrizeTextBoxMultiplayerId = "multiplayer";
	    public const string PrizeTextBoxMultiplayerStaticState = "multiplayer_static";
	    public const string TallyBoxMultipliplayerCollectedState = "collecting";
	    public const string PrizeBoxPinCentreId = "pin_prize";

		public const string TallyBoxFlyTemplateId = "tally_flying_{0}";


        /// <summary>
        /// The two control points share X and mirror Y (-30 and 30), so coins flying from opposite
        /// sides curve in opposite directions.
        /// </summary>
        public static readonly Vector2D LeftSideCoinBezierControlPoint = new Vector2D(.5f, -30);
        public static readonly Vector2D RightSideCoinBezierControlPoint = new Vector2D(.5f, 30);

		/// <summary>
		/// One value serves both as a fly duration and as a pause between actions, so changing it
		/// changes both.
		/// </summary>
		public const int FlyDurationOrPauseBetweenAction = 500;
		public const int FinalWinAmountTextBoxAnimationDuration = 1000;
		public const int PauseBetweenWinAmountTextBoxUpdating = 20;
		public const int BeforeTunrOffWinCoinStateDely = 20;
		public const int DelayBeforeEnableButtons = 500;
        public const int DelayBeforeStartCoinsRotation = 300;
		public const int DelayBeforeParticlesFly = 100;
		public const int DelayBeforeTurnOnTailBoxWinState = 200;
        public const int DelayBeforeSetDefaultStateForLastMultiplayer = 400;

        public const string BonusBackgroundSoundId = "sound_bg";
        public const string FinalPrizeSoundId = "sound_final_prize";
        public const string CoinsRotationCoinsSoundId = "sound_rotation";
        public const string WinSoundId = "sound_win";
		public const string FlyingParticleSoundId = "sound_flying";
        public const string FinalFlyingParticleSoundId = "sound_flying_col";
		public const string IntroId = "pick_anim";
		public const string IntroSoundId = "sound_intro";
        public const string ButtonClickSoundId = "sound_btn";

        public const string BonusResourcePath = "bonus/scene.object";

        public const string PlayStartActions = "PlayStartActions";

		/// <summary>
		/// A draw order large enough to place flying elements above the rest of the scene.
		/// </summary>
		public const int HighestDrawOrder = 1500;
    }
}

namespace BRITEVEX.Machines.Slots.Games.Common
{
	using BRITEVEX.GameNRE.Model;
	using BRITEVEX.TextResources;
	using System.Collections.Generic;

	/// <summary>
	/// Constants that referenced on slot data features
	/// </summary>
	public static partial class CommonConstants
	{
		/// <summary>
		/// Referencing: RespinsModeBaseFeature.ScatterTypeRespin
		/// </summary>
		public const string ScatterTypeRespin = "RESPIN";

		/// <summary>
		///     Id of lines payment type
		/// </summary>
		public const string Line = "LINE";

		/// <summary>
		///     Id of free spins payment type
		/// </summary>
		public const string FreeSpins = "FREE_SPINS";

		/// <summary>
		///     Way count for type "243"
		/// </summary>
		public const int WaysCount243 = 243;

		/// <summary>
		///     Way count for type "576"
		/// </summary>
		public const int WaysCount576 = 576;

		/// <summary>
		///     Way count for type "1024"
		/// </summary>
		public const int WaysCount1024 = 1024;

		/// <summary>
		///     Way count for type "3025"
		/// </summary>
		public const int WaysCount3025 = 3025;

		/// <summary>
		///     Delay for transition from no-win animation to idle
		/// </summary>
		/// <remarks>
		/// Needed due to the lack of 'no win' call in animations, when it is actually 'no win'
		/// </remarks>
		public const int NoWinDelay = 1000;

		/// <summary>
		///     Invalid index
		/// </summary>
		public const int InvalidIndex = -1;

		/// <summary>
		/// All members here are const, so referencing assemblies compile the value into their own
		/// code. Changing a value has no effect on those assemblies until they are rebuilt. A
		/// multiplier of 1 leaves a value unchanged, so it is the neutral default.
		/// </summary>
		public const int DefaultMultiplier = 1;

		public const int DefaultDifference = 1;

		// ReSharper disable UnusedMember.Global
		/// <summary>
		///     Pattern for text element of win animation ({0} - icons multiplier, {1} - win history value, {2} - icon win sum)
		/// </summary>
		public const string WinFormulaPattern = "{0} x {1} = {2}";

		/// <summary>
		/// Pattern for display result of multiplication win history with combination win and lines multiplier
		/// </summary>
		public const string WinFormulaMultipliedPattern = "{0} x {1} x {2} = {3}";

		/// <summary>
		/// Pattern for display result of multiplication (win history with combination win) and lines multiplier
		/// </summary>
		public const string WinFormulaWithMultiplierPattern = "({0} + {1}) X {2} = {3}";

		/// <summary>
		///     Pattern for margin before x multiplication character.
		///     Each space adds 0.2 symbol width to margin parameter according to caseoutdesignv1
		/// </summary>
		public const string MultiplierBigBeforeTemplate = "X{0}";

		/// <summary>
		/// Pattern for text displaying cutout multiplier on the right side of the icon.
		/// </summary>
		public const string MultiplierBigAfterTemplate = "{0}X";

		/// <summary>
		///     Pattern for margin before x multiplication character.
		///     Each space adds 0.11 symbol width to margin parameter according to caseoutdesignv1
		/// </summary>
		public const string MultiplierSmallBeforeTemplate = "x{0}";

		/// <summary>
		/// Pattern for text displaying cutout multiplier on the right side of the icon.
		/// </summary>
		public const string MultiplierSmallAfterTemplate = "{0}x";

		/// <summary>
		///     Key for field "Value" in history definition in restore scenario
		/// </summary>
		public const string ValueKey = "value";

		/// <summary>
		///     Duration (msec) for jackpot animation per reel based on 100 msec between reels animations
		/// </summary>
		public const int DefaultReelsJackpotProgressAnimationDuration = 1800;

		/// <summary>
		/// Default delay for some custom action
		/// </summary>
		public const int DefaultForSomeCustomActionDelay = 2000;

		public const int DefaultProgressMoveDuration = 50;

		#region Defaults

		/// <summary>
		/// Scenario numbering starts at 0.
		/// </summary>
		public const int DefaultScenarioNumber = 0;

		/// <summary>
		/// Round numbering starts at 0.
		/// </summary>
		public const int DefaultRoundNumber = 0;

		#endregion

		#region Error Pattern

		/// <summary>
		/// Being const, it can be used where a compile-time constant is required, such as attribute
		/// arguments or switch labels, where string.Empty cannot be used.
		/// </summary>
		public const string EmptyString = "";

		/// <summary>
		/// Takes one argument. For example, "bet" gives "'bet' can't be null!".
		/// </summary>
		public const string CantBeNullErrorPattern = "'{0}' can't be null!";

		#endregion

		#region Values

		/// <summary>
		/// Decimal (base-10) steps, not 1024-based. 1,500 / Kilo gives 1.
		/// </summary>
		public const long Kilo = 1000;

		public const long Mega = 1000000;

		public const long Giga = 1000000000;

		/// <summary>
		/// Declared as long because this value (10^12) is larger than int.MaxValue, and Giga is
		/// within a factor of three of it. With integer division, 2,500,000 / Mega gives 2, and the
		/// remainder of 500,000 is dropped.
		/// </summary>
		public const long Tera = 1000000000000;

		#endregion

		#region Icons ids from Data

		/// <summary>
		/// Icon indexes 0, 1 and 2 are reserved in this order for bonus, scatter and wild.
		/// </summary>
		public const int RegularBonusIconIndex = 0;

		/// <summary>
		/// Index 1 in the reserved icon range.
		/// </summary>
		public const int RegularScatterIconIndex = 1;

		/// <summary>
		/// Index 2 in the reserved icon range.
		/// </summary>
		public const int RegularWildIconIndex = 2;

		/// <summary>
		/// Equal to InvalidIndex (-1), so checks against either constant behave the same. Valid
		/// icon indexes start at 0.
		/// </summary>
		public const int InvalidIconIndex = -1;

		/// <summary>
		/// Prefix joined with an index. For example, "icon_" plus 7 gives "icon_7", the same as
		/// IconPattern.
		/// </summary>
		public const string StaticIconPrefix = "icon_";

		/// <summary>
		/// Prefix joined with an index. For example, "anim_" plus 7 gives "anim_7".
		/// </summary>
		public const string AnimIconPrefix = "anim_";

		public const string WildIconIdPattern = "wild_{0}";

		public const string ScatterStaticIconIdPattern = "scatter_{0}";

		public const string ScatterFsStaticIconIdPattern = "scatter_fs_{0}";

		public const string IconBonusPattern = "bonus_{0}";

		/// <summary>
		/// Yields the same string as StaticIconPrefix followed by the index. For example, 5 gives
		/// "icon_5".
		/// </summary>
		public const string IconPattern = "icon_{0}";

		#endregion

		#region Common Prefabs Ids

		/// <summary>
		/// Takes two arguments and shares the "icon_" prefix with single-index ids. For example,
		/// (3, 1) gives "icon_3_1", which cannot be confused with "icon_3".
		/// </summary>
		public const string MultiEngineBlinkingIdPattern = "icon_{0}_{1}";

		#endregion

		#region Common Animations Ids

		/// <summary>
		///     ID of animation with sound on animations
		/// </summary>
		public const string MainAnimationId = "main";

		#endregion

		#region Common Binary Source Ids

		public const string SkipAnimationId = "skip";

		public const string SkipSource = "Skip Source";

		public const string MainSource = "Main Source";

		#endregion

		#region Common Resources Paths

		public const string GameManiaWelcomePopupPath = "slot/popups/GMintro/scene.object";
		/// <summary>
		/// For example, 2 gives "bonus/round2/scene.object".
		/// </summary>
		public const string BonusRoundScenePathPattern = "bonus/round{0}/scene.object";
		public const string BgShadowPath = "slot/popups/bgShadow/scene.object";
		public const string SlotIntroPath = "slot/popups/slotIntro/scene.object";
		public const string IconsPath = "slot/icons.object";
		public const string SoundsPath = "slot/sounds.object";
		public const string DeepIconsPath = "slot/icons/icons.object";
		public const string DeepSoundsPath = "slot/sounds/sounds.object";
		public const string AnticipatorsPath = "slot/anticipators/scene.object";

		public const string RespinPath = "slot/popups/respin/scene.object";

		/// <summary>
		/// For example, 5 gives "slot/popups/superStack/icon_5/scene.object".
		/// </summary>
		public const string SuperStackPathPattern = "slot/popups/superStack/icon_{0}/scene.object";

		public const string RandomWildIntroPath = "slot/popups/IntroRandomWild/scene.object";
		public const string RandomWildPath = "slot/popups/randomWild/scene.object";

		public const string BetSelectionPopupPath = "slot/popups/chooseBet/scene.object";

		public const string PromoPaytablePath = "slot/popups/paytable/scene_promo.object";

		public const string FlyingCoinsResourcePath = "slot/popups/FlyCoin/scene.object";

		public const string FlyingIconsResourcePath = "slot/popups/FlyIcon/scene.object";
		public const string FlySoundPath = "slot/popups/FlyIcon/sound";
		public const string FlyingIconsParticlesResourcePath = "slot/popups/FlyIcon/particles.object";
		public const string FlyingIconsGlowResourcePath = "slot/popups/Glow/scene.object";

		public const string FreeSpinsStartPopupPath = "slot/popups/freespins/start.object";

		public const string FreeSpinsRetriggerPopupPath = "slot/popups/freespins/retrigger.object";

		public const string FreeSpinsWinPopupPath = "slot/popups/freespins/win.object";

		public const string FreeSpinsLosePopupPath = "slot/popups/freespins/lose.object";

		/// <summary>
		/// The per-mode variant of the start popup path. For example, 1 gives
		/// "slot/popups/freespins/mode_1/start.object".
		/// </summary>
		public const string FreeSpinsStartPopupPathPattern = "slot/popups/freespins/mode_{0}/start.object";

		public const string FreeSpinsRetriggerPopupPathPattern = "slot/popups/freespins/mode_{0}/retrigger.object";

		public const string FreeSpinsWinPopupPathPattern = "slot/popups/freespins/mode_{0}/win.object";

		public const string FreeSpinsLosePopupPathPattern = "slot/popups/freespins/mode_{0}/lose.object";
		public const string FreeSpinsCounterPopupPath = "slot/popups/freespins/counter/scene.object";

		public const string RoamingWildPath = "slot/popups/RoamingWild/scene.object";

		public const string FreeSpinsStartSeparatedPopupPath = "slot/popups/freespins/start/scene.object";

		public const string FreeSpinsRetriggerSeparatedPopupPath = "slot/popups/freespins/retrigger/scene.object";

		public const string FreeSpinsEndWinSeparatedPopupPath = "slot/popups/freespins/win/scene.object";

		public const string FreeSpinsEndLoseSeparatedPopupPath = "slot/popups/freespins/lose/scene.object";

		public const string MiniGameResourcePath = "slot/popups/scatter/miniGameV3/scene.object";
		public const string MultiJackpotPopupPath = "slot/popups/jackPotWin/scene.object";

		/// <summary>
		/// For example, "Grand" gives "slot/popups/jackPotWin/jackpotGrand.object". The
		/// "jackPotWin" folder capitalization differs from the pattern on the following line.
		/// </summary>
		public const string JackpotPopupPathTemplate = "slot/popups/jackPotWin/jackpot{0}.object";

		/// <summary>
		/// Uses the folder "jackpotWin", which differs in case from "jackPotWin" above. On a
		/// case-sensitive file system these are different paths.
		/// </summary>
		public const string ReelsJackpotWinPopupPathPattern = "slot/popups/jackpotWin/scene_{0}.object";
		public const string CoinGrabJackpotWinPopupPathPattern = "slot/popups/CG/jackpotWin/scene_{0}.object";
		public const string FreeSpinsJackpotWinPopupPathPattern = "slot/popups/FS/jackpotWin/scene_{0}.object";

		public const string BonusProgressPopupPath = "slot/popups/bonusMaps/scene.object";
		public const string BackgroundSoundPath = "slot/sounds/background/scene.object";
		public const string LastIconInRowAnticipationResourcePath = "slot/popups/lastIconInRowAnticipation/scene.object";
		public const string LockProgressBarPath = "slot/popups/LockProgressBar/scene.object";
		public const string ProgressiveMeterPath = "slot/popups/progressBar/scene.object";
		public const string WildAnimationResourcePath = "slot/popups/wildReel/scene_anim.object";
		public const string WildStaticResourcePath = "slot/popups/wildReel/scene_static.object";

		#endregion

		#region Common Narrow scene nodes' names

		public const string RootScene = "RootScene";
		/// <summary>
		///     ID of intro part of animation
		/// </summary>
		public const string IntroId = "intro";

		/// <summary>
		/// ID of animation that repeats every idling iteration
		/// </summary>
		public const string RepeatedAnimName = "repeated";

		/// <summary>
		///     ID of animation (main part) of animation
		/// </summary>
		public const string AnimId = "anim";

		/// <summary>
		///     ID of animation (win phase) of animation. Win plays instead of anim. In other words, win value is an alternative to
		///     main state
		/// </summary>
		public const string WinId = "win";

		/// <summary>
		/// Id of wild reel icon
		/// </summary>
		public const string WildId = "wild";

		/// <summary>
		/// Id of game object in prefab
		/// </summary>
		public const string GameId = "game";

		/// <summary>
		///     Global id of reel background version
		/// </summary>
		public const string ReelBgId = "reel_bg";

		/// <summary>
		///     Global Id of slot background version
		/// </summary>
		public const string SlotBgId = "slot_bg";

		/// <summary>
		/// Global Id of shared backgraound version
		/// </summary>
		public const string BgId = "bg";

		public const string FakeBgId = "bg_fake";

		public const string ReelBgIdV3 = "reels_bg";

		public const string SlotBgIdV3 = "fullscreen";

		/// <summary>
		/// Pattern of id for state of reels background
		/// </summary>
		public const string ReelsBgStateNamePattern = "reels_bg_{0}";

		/// <summary>
		/// Pattern of id for state of slots background
		/// </summary>
		public const string SlotBgStateNamePattern = "game_bg_{0}";


		/// <summary>
		///     ID (local) of displayinh reels scene object
		/// </summary>
		public const string IconsHolderId = "icons_holder";

		/// <summary>
		/// ID (local) of scene objects with 'which icons' lines
		/// </summary>
		public const string LinesHolderId = "lines_holder";

		/// <summary>
		///     ID (local) of animated icons overlays over combination on which
		/// </summary>
		public const string AnimIconsHolderId = "anim_icons_holder";

		/// <summary>
		///     ID (local) of nudging and appearing of icons feature holder.
		/// </summary>
		public const string NudgingHolderId = "holder_nudging";

		/// <summary>
		/// Id of slot
		/// </summary>
		public const string SlotStartId = "slot_start";

		/// <summary>
		/// Id slot end
		/// </summary>
		public const string SlotEndtId = "slot_end";

		/// <summary>
		///     ID (local) of feature holder
		/// </summary>
		public const string FeatureHolderId = "holder_feature";

		/// <summary>
		/// The indexed form of FeatureHolderId. For example, 2 gives "holder_feature_2".
		/// </summary>
		public const string FeatureHolderPattern = "holder_feature_{0}";

		/// <summary>
		/// Holder of progress bar indication
		/// </summary>
		public const string ProgressHolderId = "progress_holder";

		/// <summary>
		///     ID (local) of anticipators
		/// </summary>
		public const string AnticipatorsHolderId = "anticipators_holder";

		/// <summary>
		/// ID (local) of jackpot anticipators
		/// </summary>
		public const string JackpotAnticipatorsHolderId = "jackpot_anticipators_holder";

		public const string HolderFeatureCoinGrab = "holder_feature_coingrab";

		public const string AnticipatorsBackgroundHolderId = "anticipators_background_holder";

		/// <summary>
		///     ID of top overlay feature holder
		/// </summary>
		public const string FeatureTopHolderId = "holder_featureTop";

		/// <summary>
		/// ID of jackpot feature holder
		/// </summary>
		public const string JackpotHolderId = "jackpot_holder";

		/// <summary>
		///     ID (local) of dynamic text element
		/// </summary>
		public const string DynamicTextId = "dynamic_txt";

		/// <summary>
		/// For example, 1 gives "item_txt_1".
		/// </summary>
		public const string ItemTextPattern = "item_txt_{0}";

		/// <summary>
		///     ID (local) of start animation action
		/// </summary>
		public const string StartAnimId = "startAnim";
		public const string UpdateTextSetId = "updateTextSetId";

		/// <summary>
		/// For example, 1 gives "randomWild_1".
		/// </summary>
		public const string RandomWildPattern = "randomWild_{0}";

		public const string WildRenderTargetId = "wild_render";

		public const string WinRenderTargetId = "win_render";

		public const string TimerActionId = "timer_action";

		public const string SoundBgId = "sound_bg";

		/// <summary>
		/// ID (local) of sound clicking by action button
		/// </summary>
		public const string SoundClickId = "sound_click";

		/// <summary>
		/// For example, 3 gives "general_win_3".
		/// </summary>
		public const string GeneralWinSoundPattern = "general_win_{0}";

		/// <summary>
		/// For example, 3 gives "general_win_free_spin_3". The id without a suffix is on the next
		/// line.
		/// </summary>
		public const string FsGeneralWinSoundPattern = "general_win_free_spin_{0}";

		public const string FsGeneralWinSoundId = "general_win_free_spin";

		/// <summary>
		/// ID (local) of sound animation on win
		/// </summary>
		public const string SoundWinId = "sound_win";

		/// <summary>
		/// ID (local) of sound animation on lose
		/// </summary>
		public const string SoundLoseId = "sound_lose";

		public const string SoundDimId = "sound_dim";

		/// <summary>
		///     ID (local) of sound on wild animation
		/// </summary>
		public const string SoundWildId = "sound_wild";

		public const string SoundAnimId = "sound_anim";

		public const string SoundBellId = "sound_bell";

		public const string ExpandingWildSoundId = "sound_expandingWild";

		/// <summary>
		///     ID (local) of shadow object
		/// </summary>
		public const string ShadowId = "shadow";

		/// <summary>
		/// For example, 1 gives "pools_1".
		/// </summary>
		public const string PoolJackpotPattern = "pools_{0}";

		/// <summary>
		/// ID of sound that repeats every free spin mode
		/// </summary>
		/// <remarks>
		/// Usually it is scatter vo for free spin modes
		/// </remarks>
		public const string ScatterMultiplierSoundIdPattern = "sound_fsVo{0}";

		public const string SoundScatter = "sound_fsVo";

		/// <summary>
		/// Pattern for id of node? shows win of the combination
		/// </summary>
		public const string WinIdPattern = "win_{0}";

		public const string ItemIdPattern = "item_{0}";

		/// <summary>
		///     Pattern for button id by index
		/// </summary>
		public const string ButtonIdPattern = "button_{0}";

		/// <summary>
		///     Id of back button on paytable (deep links)
		/// </summary>
		public const string BackToGameButtonId = "btn_backToGame";

		/// <summary>
		///     Id of back button on paytable (deep links)
		/// </summary>
		public const string BackButtonId = "btn_back";

		/// <summary>
		///     Id of start button on popup.
		/// </summary>
		public const string StartButtonId = "btn_start";

		public const string ShareCheckBoxId = "ckx_share";

		/// <summary>
		///     Pattern of id that is part of win label ('W', 'WIN', etc)
		/// </summary>
		public const string TotalWinId = "txt_totalWin";

		public const string TxtWinId = "txt_win";

		/// <summary>
		///     ID (local) of formula label on win popup
		/// </summary>
		public const string FormulaTextId = "txt_formulaText";

		/// <summary>
		///     ID (local) of free spins label on free spin trigger popup and indicator on reels
		/// </summary>
		public const string FreeSpinCountText = "txt_freeSpins";

		/// <summary>
		/// For example, 1 gives "txt_freeSpins_1".
		/// </summary>
		public const string FreeSpinCountTextPattern = "txt_freeSpins_{0}";

		/// <summary>
		///     Id format for text element
		/// </summary>
		public const string TextPattern = "text_{0}";

		/// <summary>
		///     ID (local) of standard multiplierText
		/// </summary>
		public const string TxtMultiplierId = "txt_multiplier";

		/// <summary>
		/// For example, 1 gives "txt_multiplier_1".
		/// </summary>
		public const string TxtMultiplierPattern = "txt_multiplier_{0}";

		/// <summary>
		///     ID (local) of standard text element
		/// </summary>
		public const string TxtId = "txt";

		/// <summary>
		/// For example, 1 gives "txt_1".
		/// </summary>
		public const string TxtIdPattern = "txt_{0}";

		/// <summary>
		///     Format for sure render target id
		/// </summary>
		public const string RenderTargetIdPattern = "render_{0}";

		/// <summary>
		/// For example, 2 gives "render_win_2".
		/// </summary>
		public const string RenderTargetNodeWinPattern = "render_win_{0}";

		/// <summary>
		/// Begins with an underscore, so the result is a suffix such as "_render_win_2" rather than
		/// a full node id.
		/// </summary>
		public const string RenderTextureNodeWinPattern = "_render_win_{0}";

		/// <summary>
		///     ID (local) of background render layer
		/// </summary>
		public const string BackgroundId = "background";

		/// <summary>
		///     ID (local) of sure node what defines anticipation background
		/// </summary>
		public const string BackgroundIdPattern = "background_anticipator_{0}";

		/// <summary>
		/// The format skips index {1}, so string.Format needs at least three arguments even though
		/// the second never appears in the result. For example, ("fs", x, 3) gives
		/// "background_anticipator_fs_reel_3", and two arguments throw a FormatException.
		/// </summary>
		public const string BackgroundIdByReelPattern = "background_anticipator_{0}_reel_{2}";

		/// <summary>
		/// Takes three arguments in order: anticipator, game field and reel. For example, ("fs", 1,
		/// 4) gives "background_anticipator_fs_gameField_1_reel_4".
		/// </summary>
		public const string BackgroundIdByGameFieldReelPattern = "background_anticipator_{0}_gameField_{1}_reel_{2}";

		/// <summary>
		///     ID (local) of sure node what defines anticipation reel background
		/// </summary>
		public const string HightLightIdPattern = "hightLight_anticipator_{0}";

		/// <summary>
		/// Same rule as the background pattern: the reel goes in {2}, {1} is ignored, and at least
		/// three arguments must be passed. For example, ("fs", x, 0) gives
		/// "hightLight_anticipator_fs_reel_0".
		/// </summary>
		public const string HightLightIdByReelPattern = "hightLight_anticipator_{0}_reel_{2}";

		/// <summary>
		/// ID (local) of potential free spins reels ('free spins triggered' feature)
		/// </summary>
		public const string FreeSpinsReelsId = "free_spins_reels";

		/// <summary>
		/// ID (local) of scene object that monitors free spins feature
		/// </summary>
		public const string FreeSpinsIndicatorId = "indicator";

		/// <summary>
		/// Name of feature holder (free spins counter)
		/// </summary>
		public const string FreeSpinCounterHolderId = "fs_indicator";

		/// <summary>
		/// ID (local) of free spins counter
		/// </summary>
		public const string FreeSpinCounterId = "fs_counter";

		/// <summary>
		/// ID used to identify remaining free spins object
		/// </summary>
		public const string FreeSpinRemainingId = "free_spin_s";

		/// <summary>
		/// Id for the text element in free spins indicator
		/// </summary>
		public const string FreeSpinsIndicatorCountTxtId = "txt_spins";

		/// <summary>
		/// Format for get render target by anticipators
		/// </summary>
		public const string TwinkAnticipatorPattern = "twink_reel_{2}_iconid_{3}";

		/// <summary>
		/// Anticipator first, then reel. For example, ("fs", 2) gives
		/// "sound_anticipator_fs_reel_2".
		/// </summary>
		public const string SoundAnticipationByReelPattern = "sound_anticipator_{0}_reel_{1}";

		/// <summary>
		/// Id of button for quick spin start
		/// </summary>
		public const string SpinButtonId = "spin_button";

		/// <summary>
		/// Id for free spins counter action to calculate current bet range (FreeSpinFusion and its derivatives)
		/// </summary>
		public const string FsCounterId = "fs_counter";

		/// <summary>
		/// Id of max bet tooltip in fancy bets
		/// </summary>
		public const string MaxBetTooltipId = "max_bet_tooltip";

		/// <summary>
		/// Id of tooltip that is on slots
		/// </summary>
		public const string TooltipId = "tooltip";

		/// <summary>
		/// Id of tooltip (lock progress feature) that is on slots
		/// </summary>
		public const string TooltipTouchAreaId = "tooltipToucharea";

		public const string TooltipSlotoBattlesId = "tooltipSlotoBattlesStart";

		public const string TooltipShowSlotoBattles = "tooltipShowSlotoBattles";

		public const string SlotoBattlesTooltipId = "ToolTip_slotoBattl";

		/// <summary>
		///     ID of background that below overlay in anticipation state
		/// </summary>
		public const string AnticipatorBgId = "anticipator_bg";

		/// <summary>
		///     ID (local) of timer action object
		/// </summary>
		public const string TimerId = "timer";

		/// <summary>
		///     ID (local) of image element
		/// </summary>
		public const string IconId = "icon";

		/// <summary>
		/// Id to replace icon for id SetInitialIconDrawIdAction
		/// </summary>
		public const string IconRtId = "iconRt";

		/// <summary>
		///     Id (global) of render target element
		/// </summary>
		public const string RenderId = "render";

		/// <summary>
		///     Id of item on paytable
		/// </summary>
		public const string ItemId = "item";

		/// <summary>
		/// Id of node with another items
		/// </summary>
		public const string ItemsId = "items";

		/// <summary>
		/// Id of node with another pages
		/// </summary>
		public const string PagesId = "pages";

		/// <summary>
		/// Id of node what shows pin
		/// </summary>
		public const string PinIdPattern = "pin_{0}";

		/// <summary>
		///     Patern for set jackpot text on jackpot win popup
		/// </summary>
		public const string ReelsJackpotPattern = "txt_jackpot_{0}";

		/// <summary>
		/// Partern fot text about bonus on paytable
		/// </summary>
		public const string PaytableBonusTextPattern = "txt_bonus_{0}";

		/// <summary>
		/// Id of symbol on paytable
		/// </summary>
		public const string PaytableIconIdPattern = "icon_id_{0}";

		/// <summary>
		/// Id of wild symbol on paytable
		/// </summary>
		public const string PaytableIconPrizeIdPattern = "prize_{0}";

		/// <summary>
		/// ID of render texture on up panel
		/// </summary>
		public const string UpRenderTargetId = "up_render";

		/// <summary>
		/// Pattern for slot name
		/// </summary>
		public const string SlotPatternId = "slot{0}";

		/// <summary>
		/// Pattern for pin animation in respin
		/// </summary>
		public const string PinItemPattern = "pin_item_{0}";

		/// <summary>
		/// Id of total left picks count Node
		/// </summary>
		public const string PicksLeftId = "picks";

		/// <summary>
		/// Id of total left picks count text
		/// </summary>
		public const string PicksLeftTextId = "txt_picks";

		/// <summary>
		/// Id of progress bar progress panel
		/// </summary>
		public const string ProgressiveMeterProgressPanelId = "progress_panel";

		/// <summary>
		/// Id of progress bar
		/// </summary>
		public const string ProgressiveMeterProgressBarlId = "progress_bar";

		/// <summary>
		/// Id of sure node progress bar shimmer
		/// </summary>
		public const string ShimmerId = "shimmer";

		/// <summary>
		/// Id of node which defines place where coins from progress bar are flying to
		/// </summary>
		public const string ProgressiveMeterFlyPlaceId = "indicator";

		/// <summary>
		/// Id of node with information about last progress bar fillness node
		/// </summary>
		public const string ProgressiveMeterEndBarId = "bar_end";

		/// <summary>
		/// Pattern of id for node of node with information about last progress bar filenness node
		/// </summary>
		public const string ProgressiveMeterEndBarPattern = "bar_end{0}";

		/// <summary>
		/// Id of sound which defines place where coins from progress bar are flying to
		/// </summary>
		public const string ProgressiveMeterFlyPlaceSoundId = "sound_progressive";

		/// <summary>
		/// Id of sound triggered when progress is filenessed
		/// </summary>
		public const string ProgressiveMeterFilledSoundId = "sound_progressVo";

		/// <summary>
		/// Number of sounds which need repeat
		/// </summary>
		public const int NumberOfProgressVoSounds = 4;
		/// <summary>
		/// Time when progress gamemaina is show after start a progress animation
		/// </summary>
		public const int DelayAfterProgressVo = 2800;

		/// <summary>
		/// Id local for map lock progress feature action
		/// </summary>
		public const string LockProgressiveBarId = "lockProgressiveBar";

		/// <summary>
		/// Id local for progress bar action
		/// </summary>
		public const string ProgressiveBarId = "progressiveBar";

		/// <summary>
		/// Id of node with sounds
		/// </summary>
		public const string ProgressiveBarSoundsId = "progressiveBarSounds";

		/// <summary>
		/// Pattern for anticipation sound object for selected mode
		/// </summary>
		public const string AnticipationSoundTemplate = "anticipation_sound_1_{0}";

		/// <summary>
		/// Pattern for anticipation set id in machine
		/// </summary>
		public const string AnticipationStopSoundSetIdPattern = "Anticipation Stop Sound Set Id {0} {1}";

		/// <summary>
		/// Reel first, then line. For example, (2, 0) gives "reel2_line0".
		/// </summary>
		public const string PositionPattern = "reel{0}_line{1}";

		/// <summary>
		/// Adds a "txt_" prefix to the position id. For example, (2, 0) gives "txt_reel2_line0".
		/// </summary>
		public const string TextPositionPattern = "txt_reel{0}_line{1}";

		/// <summary>
		/// Id of gamemania logo animation
		/// </summary>
		public const string LogoAnimId = "logo_anim";

		/// <summary>
		/// Id of gamemania button
		/// </summary>
		public const string BtnRulesPromoId = "btn_rules_gm";
		
		/// <summary>
		/// Id of unlock jackpot button in xmas update
		/// </summary>
		public const string UnlockJackpotButtonId = "unlock";

		public const string UnlockerSoundId = "unlocker_sound";
		public const string LockerSoundId = "locker_sound";

		/// <summary>
		/// Pattern for id for display item on holder
		/// </summary>
		public const string HolderPattern = "holder_{0}";

		/// <summary>
		/// Two-argument form of HolderPattern. For example, (1, 2) gives "holder_1_2".
		/// </summary>
		public const string HolderPattern2 = "holder_{0}_{1}";

		public const string HolderCoinsMultiplier = "holder_coinsMultiplier";

		public const string MedalCollectedSoundId = "medal_collected_sound";

		public const string MedalExplorerDialog = "medals_explorer_dialog";

		/// <summary>
		/// Id of button inside the 'About game' popup that unfolds game rules
		/// </summary>
		public const string ButtonInfoId = "btn_info";

		/// <summary>
		/// Id of object inside the 'About game' popup that stores game rules
		/// </summary>
		public const string RulesInfoId = "rules_info";

		/// <summary>
		/// Id of info panel on slot moski dk
		/// </summary>
		public const string InfoId = "info";

		/// <summary>
		/// Id of info button on slot moski dk
		/// </summary>
		public const string BtnId = "btn";

		/// <summary>
		/// Id for line of expanding wild animation
		/// </summary>
		public const string ExpandingWildAnimationLinePattern = "line_{0}";

		public const string ReelScene = "ReelScene";
		public const string FeatureTopMost = "FeatureTopMost";
		public const string FeatureResource = "FeatureResource";

		/// <summary>
		/// No separator is used. For example, 1 gives "wheel1".
		/// </summary>
		public const string WheelPattern = "wheel{0}";

		public const string BtnSpinId = "btn_spin";
		/// <summary>
		/// Id of row anticipation
		/// </summary>
		public const string RowAnticipationId = "lastIconInRowAnticipation";

		public const string RowAnticipationSoundId = "missing_row_highlight";

		/// <summary>
		/// Id replace text element has in repeat win viki rush
		/// </summary>
		public const string RepeatWinTextId = "txt_repeat_win";

		/// <summary>
		/// Id of start feature sound
		/// </summary>
		public const string StartFeatureSoundId = "coin_grab_start";

		/// <summary>
		/// Id of action YES on start feature promt
		/// </summary>
		public const string YesButtonId = "yes_btn";

		/// <summary>
		/// Id of action NO on start feature promt
		/// </summary>
		public const string NoButtonId = "no_btn";

		public const string GemsPopupId = "gem_popup";

		public const string GemsButtonId = "btn_gem";

		#endregion

		#region Common GameMachine states

		public const string WaysState = "ways";
		public const string WaysAndFeatureState = "ways_feature";

		public const string LinesState = "lines";

		public const string LinesAndFeatureState = "lines_feature";
		public const string GamesState = "games"; 

		public const string IntroState = "intro";

		public const string OutroState = "outro";

		public const string AnimState = "anim";

		/// <summary>
		/// For example, 3 gives "anim_down_3". The delayed variant on the next line appends
		/// "_delay".
		/// </summary>
		public const string AnimDownStatePattern = "anim_down_{0}";
		public const string AnimDownWithDelayStatePattern = "anim_down_{0}_delay";

		/// <summary>
		/// For example, 3 gives "anim_up_3". The delayed variant on the next line appends "_delay".
		/// </summary>
		public const string AnimUpStatePattern = "anim_up_{0}";
		public const string AnimUpWithDelayStatePattern = "anim_up_{0}_delay";

		public const string AnimEndState = "anim_end";

		public const string DefaultState = "default";

		public const string EmptyState = "empty";

		public const string AppearState = "appear";

		public const string ShowState = "show";
		public const string ShowCgState = "showCG";

		public const string CycleState = "cycle";

		public const string HideState = "hide";

		public const string PlayState = "play";
		public const string StopSoundState = "stop_sound";
		public const string StartState = "start";

		public const string EndState = "end";

		public const string StopState = "stop";

		public const string PauseState = "pause";

		public const string StaticState = "static";

		/// <summary>
		/// No separator is used. For example, 0 gives "static0", and 1 gives "static1".
		/// </summary>
		public const string StaticStatePattern = "static{0}";

		public const string WinState = "win";

		public const string LoseState = "lose";

		/// <summary>
		/// For example, 1 gives "lose1".
		/// </summary>
		public const string LoseStatePattern = "lose{0}";

		public const string DimState = "dim";

		public const string DimmedState = "dimmed";

		public const string WinDimState = "win_dim";

		public const string WinAllState = "win_all";

		/// <summary>
		/// No separator is used. For example, 2 gives "win2", while WinState alone is "win".
		/// </summary>
		public const string WinStatePattern = "win{0}";

		public const string DimStatePattern = "dim{0}";

		public const string ShowStatePattern = "show{0}";

		public const string AnimStatePattern = "anim{0}";

		public const string UpStatePattern = "up{0}";

		public const string InState = "in";

		public const string OutState = "out";
		public const string FadeOutState = "fade_out";
		public const string FadeInState = "fade_in";

		public const string OnState = "on";

		public const string OffState = "off";

		public const string TwinkState = "twink";

		public const string UpState = "up";

		/// <summary>
		/// Short state name, "fs", which is not the "freespins" mode key.
		/// </summary>
		public const string FsState = "fs";

		/// <summary>
		/// Has the same value as RegularModeKey, "regular".
		/// </summary>
		public const string RegularState = "regular";

		public const string DisState = "dis";

		public const string IdleState = "idle";

		/// <summary>
		/// For example, 1 gives "idle1".
		/// </summary>
		public const string IdleStatePattern = "idle{0}";

		public const string FlyState = "fly";

		/// <summary>
		/// For example, 1 gives "fly1".
		/// </summary>
		public const string FlyStatePattern = "fly{0}";

		/// <summary>
		/// Two arguments, giving "2x3" for (2, 3).
		/// </summary>
		public const string SuperStackStatePattern = "{0}x{1}";

		public const string WildState = "wild";

		public const string MoveState = "move";

		public const string PlayStatePattern = "play{0}";

		public const string MultiplierStatePattern = "multiplier_{0}";

		/// <summary>
		/// Two-argument form. For example, (2, 5) gives "multiplier_2_5".
		/// </summary>
		public const string MultiplierStatePattern2 = "multiplier_{0}_{1}";

		public const string ActivateAnimState = "activate_anim";

		public const string DeactivateAnimState = "deactivate_anim";

		public const string SoundWinState = "sound_win";

		public const string SoundToFullVolState = "sound_100";

		public const string SoundFullToHalfVolState = "sound_100to50";

		public const string SoundHalfToFullVolState = "sound_50to100";
		public const string SoundStopState = "sound_stop";
		public const string SoundMuteState = "sound_mute";

		public const string SoundLowState = "low_sound";

		public const string GameState = "game";

		public const string GlowState = "glow";
		public const string ScaleState = "scale";

		public const string TransitionState = "transition";

		public const string CloseState = "close";

		public const string OpenState = "open";
		public const string ChangeState = "change";

		/// <summary>
		/// Two arguments, for example (1, 2) gives "item_1_2". The single-argument ItemIdPattern
		/// gives "item_1".
		/// </summary>
		public const string ItemPositionPattern = "item_{0}_{1}";

		#endregion

		#region Common Feature Strings
		//Feature ids

		public const string RegularModeKey = "regular";
		/// <summary>
		/// Must stay equal to the key used in FreespinsElementsStateNames, which refers to this
		/// constant directly.
		/// </summary>
		public const string FreespinsModeKey = "freespins";

		public const string RespinsModeKey = "respins";

		public const string RandomWildFeatureId = "Random Wild";
		public const string FastCashFeatureId = "Fast Cash";
		public const string ProgressiveFeatureId = "Progressive";
		public const string WildReelFeatureId = "Wild Reel";
		/// <summary>
		/// The value "WinValueTxt" does not follow the naming style of the feature ids around it.
		/// </summary>
		public const string BottomPanelTotalWinId = "WinValueTxt";
		public const string MysterySymbolFeatureId = "Mystery Symbol";
		public const string WinLinesFeatureId = "Win Lines";
		public const string RespinFeatureId = "Respin";
		public const string ReelsJackpotFeatureId = "Reels Jackpot";
		public const string JackpotIndicationFeatureId = "JackpotIndication";
		public const string ReelsJackpotShowPopupFeatureId = "ReelsJackpotShowPopupFeature";
		public const string MultiJackpotFeatureId = "MultiJackpot";
		public const string StickyWildFeatureId = "StickyWildFeature";
		public const string SuperStackFeatureId = "Super Stack Feature";
		public const string FlyCoinFeatureId = "FlyCoinFeature";
		public const string FlyIconFeatureId = "FlyIconFeature";
		public const string NudgingWildFeatureId = "NudgingWildFeature";
		public const string ExpandingWildFeatureId = "ExpandingWildFeature";
		public const string IconReplacementFeatureId = "IconReplacementFeature";
		/// <summary>
		/// The value repeats the "Id" suffix of the constant name.
		/// </summary>
		public const string ProgressiveMeterFeatureId = "ProgressiveMeterFeatureId";
		public const string AnticipationFeatureId = "AnticipationFeature";
		/// <summary>
		/// The value repeats the "SetId" suffix of the constant name.
		/// </summary>
		public const string RoamingWildFeatureSetId = "RoamingWildFeatureSetId";
		public const string StickyIconStickOnFeatureId = "StickyIconStickOnFeature";
		public const string IconsDrawIdChangeFeatureId = "IconsDrawIdChangeFeature";
		public const string IconAnimationFeatureId = "IconAnimationFeature";
		public const string RepeatWinFeatureId = "RepeatWin";
		public const string TransitionFeatureId = "TransitionFeature";
		public const string LastIconInRowAnticipationFeatureId = "LastIconInRowAnticipationFeature";
		public const string OpenProgressMapFeatureId = "OpenProgressMapFeature";
		public const string JackpotWinAnticipationFeatureId = "JackpotWinAnticipationFeature";
		public const string SocialBonusGameFeatureId = "SocialBonusGameFeature";

		#endregion

		#region Common Animation Set Ids

		public const string AnimSetId = "Anim Set";
		public const string ReplaceIconsBeforeReelStopSetId = "Replace Icons Before Reel Stop Set";
		public const string GlowSetId = "Glow Set";
		public const string StartSetId = "Start Set";
		public const string StopSetId = "Stop Set";
		public const string PrepareSetId = "Prepare animation";
		public const string RecoverySetId = "Recovery Set";
		public const string BeginSetId = "Begin Set";
		public const string IntroSetId = "Intro Set";
		public const string RetriggerSetId = "Retrigger Set";
		public const string EndSetId = "End Set";
		public const string UpdateSetId = "Update Set";
		public const string ShowSetId = "Show Set";
		public const string HideSetId = "Hide Set";
		public const string ResetSetId = "Reset Set";
		public const string PlaySetId = "Play Set";
		public const string ReplaceSetId = "Replace Set";
		public const string StickOnSetId = "Stick On Set";
		public const string TransparentIconSetId = "Transparent Icon Set";
		/// <summary>
		/// For example, "abc" gives "Reset by id Set abc".
		/// </summary>
		public const string ResetByIdSetIdPattern = "Reset by id Set {0}";
		/// <summary>
		/// Unlike most set ids in this region, the value has no spaces and no "Set" suffix.
		/// </summary>
		public const string WaitForChannelStopSetId = "WaitForChannelStop";
		public const string ClearWinLinesSetId = "Clear win lines Set";
		public const string GeneralWinLinesSetId = "General win lines Set";
		public const string AllWinLinesAnimationSetId = "All win lines animation Set";
		public const string AllWinLinesSoundSetId = "All win lines sound Set";
		public const string RepeatedPerWinLineSilentAnimationSetId = "Repeated per win line silent animation Set";
		public const string UnrepeatedPerWinLineSilentAnimationSetId = "Unrepeated per win line silent animation Set";
		public const string PerWinLineAnimationWithSoundsSetId = "Per win line animation with sounds Set";
		public const string PerWinLineSilentAnimationSetId = "Per win line silent animation Set";
		public const string PerWinLineWithoutSpecialIconsAnimationSetId = "Per win line without special icons animation Set";
		public const string SpecialIconsWinLineAnimationSetId = "Special icons win line animation Set";
		public const string FastCashWinLineAnimationSetId = "FastCash win line animation Set";
		public const string CustomIconsAnimationWithSoundSetId = "Custom Icons Animation With Sound Set";
		/// <summary>
		/// Takes two arguments. For example, (1, 3) gives "Anticipation On Bounce Each Reel Anim
		/// Set Id 1 3".
		/// </summary>
		public const string AnticipationOnBounceAnimSetIdPattern = "Anticipation On Bounce Each Reel Anim Set Id {0} {1}";
		/// <summary>
		/// Same two-argument form as the bounce pattern, used for the reel-stopped set.
		/// </summary>
		public const string AnticipationOnStopAnimSetIdPattern = "Anticipation On Reel Stopped Each Reel Anim Set Id {0} {1}";
		/// <summary>
		/// Same two-argument form as the bounce pattern, used for the reel-appear set.
		/// </summary>
		public const string AnticipationOnReelAppearAnimSetIdPattern = "Anticipation On Reel Appear Each Reel Anim Set Id {0} {1}";

		#endregion

		#region Common Sounds

		public const string Emotions = "emotion";
		/// <summary>
		/// For example, 2 gives "emotion_progress_2".
		/// </summary>
		public const string EmotionsProgressPattern = "emotion_progress_{0}";
		public const string RandomVoice = "randomVoice";
		public const int DefaultEmotionWinMultiplier = 3;
		public const string GeneralWinFsSoundId = "general_win_fs";
		public const string GeneralWinRsSoundId = "general_win";
		public const string RegularSpinsBgSoundId = "reels_spin";
		public const string FreeSpinsBgSoundId = "reels_free_spin";
		public const string RespinSoundId = "respin";
		public const string FeatureSoundId = "sound_feature";
		public const string SoundIntroId = "sound_intro";
		public const string SoundUpgradeId = "sound_upgrade";
		public const string WelcomeSoundId = "welcome_sound";
		/// <summary>
		/// No separator is used. For example, 1 gives "sound_win1".
		/// </summary>
		public const string SoundWinPattern = "sound_win{0}";
		/// <summary>
		/// No separator is used. For example, 1 gives "sound_click1".
		/// </summary>
		public const string SoundClickPattern = "sound_click{0}";
		public const string SoundBeforeId = "sound_before";
		public const string SoundAfterId = "sound_after";

		#endregion

		#region Common Events

		public const string ShowWelcomeGameManiaPopupEventId = "ShowWelcomeGameManiaPopupEvent";
		public const string SlotInitEventId = "SlotInitEvent";
		public const string SlotCompletingEventId = "SlotCompletingEvent";
		public const string AddInitAnimationsEventId = "AddInitAnimationsEvent";
		public const string MinigameStartedEventId = "MinigameStartedEvent";
		public const string MinigameEndedEventId = "MinigameEndedEvent";
		public const string MakeRequestExitedEventId = "MakeRequestExitedEvent";
		public const string ShowFreeSpinsIndicatorEventId = "ShowFreeSpinsIndicator";
		public const string HideFreeSpinsIndicatorEventId = "HideFreeSpinsIndicator";
		public const string AddFreeSpinsEvent = "AddFreeSpinsEvent";
		/// <summary>
		/// The value differs from the constant name ("EnableButtonEventId"). Subscribers match on
		/// the value, so renaming the constant is harmless, but editing the string is not.
		/// </summary>
		public const string EnableBottomPanelBlocksEventId = "EnableButtonEventId";
		/// <summary>
		/// As with the enable event, the string "DisableButtonEventId" is what gets matched, not
		/// the constant's name.
		/// </summary>
		public const string DisableBottomPanelBlocksEventId = "DisableButtonEventId";
		public const string ReelsJackpotShowPopupEventId = "ReelsJackpotShowPopupEvent";
		public const string RemoveExternalIconsEventId = "RemoveExternalIconsEvent";
		public const string ResumeBackgroundSound = "ResumeBackgroundSound";
		public const string PauseBackgroundSound = "PauseBackgroundSound";
		public const string StartFreeSpinAfterClosedWelcomePopupEventId = "StartFreeSpinAfterClosedWelcomePopup";
		public const string RestartJackpotCountersEventId = "RestartJackpotCountersEvent";
		public const string UpdateJackpotCountersEventId = "UpdateJackpotCountersEvent";
		public const string JackpotWonCountersEventId = "JackpotWonCountersEvent";
		public const string ClearAllDrawableLinesEventId = "ClearAllDrawableLinesEvent";
		public const string ShowBuyCoinsPopupEventId = "ShowBuyCoinsPopupEvent";
		public const string EnableBottomPanelEventId = "EnableBottomPanelEvent";
		public const string DisableBottomPanelEventId = "DisableBottomPanelEvent";
		public const string EnableSkipButtonEventId = "EnableSkipButtonEvent";
		public const string DisableSkipButtonEventId = "DisableSkipButtonEvent";
		public const string EnableMaxBetSpinEventId = "EnableMaxBetSpin";
		public const string BetRangeSelectedIndexChangedEventId = "BetRangeSelectedIndexChangedEvent";
		public const string BonusGameEndedEventId = "BonusGameEndedEvent";
		/// <summary>
		/// The value keeps the "EventId" suffix, unlike most event values in this region.
		/// </summary>
		public const string MiniGameCoreEndedEventId = "MiniGameCoreEndedEventId";
		public const string InitBetRangeSelectedIndexEventId = "InitBetRangeSelectedIndexEvent";
		public const string FlyWildEventId = "FlyWildAnimationEventId";
		public const string ProgressiveMeterEnableEventId = "ProgressiveMeterEnableEventId";
		public const string ProgressiveMeterDisableEventId = "ProgressiveMeterDisableEventId";
		public const string MultiJackpotShowPopupEventId = "MultiJackpotShowPopupEvent";
		public const string PlayLowBgSoundId = "PlayLowBgSoundId";
		public const string PlayHighBgSoundId = "PlayHighBgSoundId";
		public const string CloseMachinePopupEventId = "CloseMachinePopupEventId";
		public const string HideIconOnReelEventId = "HideIconOnReelEventId";
		public const string ShowIconOnReelEventId = "ShowIconOnReelEventId";
		public const string RebuildAllFeaturesEventId = "RebuildAllFeatures";
		public const string EndFsPopupOpenedEventId = "EndFsPopupOpenedEventId";
		public const string MedalsUpdateEventId = "MedalsUpdateEvent";
		public const string SwitchEngineEventId = "SwitchEngineEvent";
		public const string ProgressShowBarSplashEventId = "ProgressiveBarSplash";
		public const string ProgressHasBeenResetedEventId = "ProgressReseted";
		public const string EnableDimmingEventId = "EnableDimmingEvent";
		public const string DisableDimmingEventId = "DisableDimmingEvent";
		public const string MaasRouteChangedEventId = "MaasRouteChangedEventId";
		/// <summary>
		/// Action names are matched as written, including the spelling "Stoped".
		/// </summary>
		public const string ReelStopedActionName = "ReelStoped";
		/// <summary>
		/// Matched as written, the same as ReelStopedActionName.
		/// </summary>
		public const string SlotsStopedActionName = "SlotsStoped";

		#endregion

		#region Common Data Keys

		public const string IsActiveKey = "IS_ACTIVE";
		public const string NextActiveKey = "NEXT_ACTIVE";
		public const string ProgressKey = "PROGRESS";
		public const string PrizePoolKey = "PRIZE_POOL";
		public const string ProgressSizeKey = "PROGRESS_SIZE";
		public const string TotalBetAmountKey = "TOTAL_BETS_AMOUNT";
		public const string TotalBetSpinAmountKey = "TOTAL_SPINS_AMOUNT";
		/// <summary>
		/// Has the same value as FeatureType.Checkpoint.
		/// </summary>
		public const string CheckPointType = "CHECKPOINT";
		public const string BonusTriggerValue = "START_MINI_GAME_AND_COLLECT_COINS_PRIZE_POOL";
		public const string CurrentValue = "CURRENT";
		public const string TotalValue = "TOTAL";
		public const string GameFields = "GAME_FIELDS";
		public const string CoinsValue = "COINS";
		public const string EntityValue = "ENTITY";
		public const string BetIdKey = "BET_ID";
		public const string MultiplierKey = "MULTIPLIER";
		/// <summary>
		/// Has the same value as the payment type id FreeSpins, "FREE_SPINS". Code comparing raw
		/// strings cannot tell the two apart.
		/// </summary>
		public const string FreeSpinsKey = "FREE_SPINS";
		public const string PositionsKey = "POSITIONS";
		public const string JackpotIdKey = "JACKPOT_ID";
		/// <summary>
		/// "ICON" is also the value of FeatureType.Icon.
		/// </summary>
		public const string IconKey = "ICON";
		public const string PositionKey = "POSITION";
		public const string IconsKey = "ICONS";
		/// <summary>
		/// The value "FREE_SPINS_MODE_ID" is a data key. It is not the same as FreespinsModeKey
		/// ("freespins"), which is a mode key despite the similar name.
		/// </summary>
		public const string FreeSpinsModeKey = "FREE_SPINS_MODE_ID";
		public const string FreeSpinsInitialWinKey = "FREE_SPINS_INIT_WIN_AMOUNT";
		public const string RespinsModeIdKey = "RESPINS_MODE_ID";
		public const string RespinsInitialWinKey = "RESPINS_INIT_WIN_AMOUNT";
		public const string ExternalGameUid = "EXTERNAL_GAME_UID";
		public const string ExternalGameType = "EXTERNAL_GAME_TYPE";
		public const string BoosterIdKey = "boosterId";
		public const string BoosterValueKey = "boosterValue";
		public const string ReplacingIconIndexesParamsBuilderKey = "ReplacingIconIndexes";
		public const string SelectedBetRangeIndexKey = "SelectedBetRangeIndex";

		#endregion

		#region Common Channels and Builders

		public const string InitChannelId = "InitChannel";
		public const string ProgressiveMeterChannelId = "ProgressiveMeterChannel";
		/// <summary>
		/// The value is identical to the constant's name, including its spelling.
		/// </summary>
		public const string FlyChanellId = "FlyChanellId";
		public const string WaitFlyAsyncAnimSetId = "WaitFlyAsync";
		public const string AnticipationChannelId = "AnticipationChannel";
		public const string JackpotIndicationChannelId = "JackpotIndicationChannel";
		public const string TransitionChannelId = "TransitionChannel";
		public const string MedalUpdateChannelId = "MedalUpdateChannel";
		public const string FreeSpinLineConfigBuilderId = "FreeSpinLineConfigBuilder";
		public const string RegularSpinLineConfigBuilderId = "RegularSpinLineConfigBuilder";
		public const string RegularSpinWithWildLineConfigBuilderId = "RegularSpinWithWildLineConfigBuilder";
		public const string FreeSpinWithWildLineConfigBuilderId = "FreeSpinWithWildLineConfigBuilder";

		#endregion

		#region Reel Function Names

		public const string StopHighlightFuncName = "Do Stop Highlight";
		public const string DelayBeforeStartReelFuncName = "Delay Before Start Reel";
		public const string StartReelFuncName = "Do Start Reel";
		public const string WaitReelAcceleratedFuncName = "Wait Reel Accelerated";
		public const string DelayAfterAcceleratedReelFuncName = "Delay After Accelerated Reel";
		public const string PreviousReelStopFuncName = "On Previous Reel Stopped";
		public const string DelayStopReelFuncName = "Delay Stop Reel";
		public const string StopReelFuncName = "Do Stop Reel";
		public const string WaitReelDirectionChangedFuncName = "Wait For Reel Direction Changed";
		public const string StopReelSoundsFuncName = "Stop Reel Sounds";
		public const string WaitReelStoppedFuncName = "Wait For Reel Stopped";
		public const string HighlightFuncName = "Do Highlight";
		public const string StopCurrentReelAnticipationFuncName = "Do Stop Current Reel Anticipation";
		public const string BlinkIconsFuncName = "Do Blink Icons";
		public const string DelayStoppedReelFuncName = "Delay After Stopped Reel";
		/// <summary>
		/// Message text, not an id. It is not matched against anything here.
		/// </summary>
		public const string IncorrectReelEventTrigger = "Incorrect ReelEventTrigger. Please configure it properly";

		#endregion

		#region Bet Choose Popup

		/// <summary>
		/// The value "plank" does not follow the constant's name.
		/// </summary>
		public const string GoldSymbolsPanelId = "plank";
		public const string OpenBetSelectorBtn = "btn_popup";
		public const string ShowStartBetChoosePopupEventId = "ShowStartBetChoosePopupEvent";
		public const string EnableInfoButtonId = "EnableInfoButtonId";
		public const string FreeSpinModePanelId = "fs_mode_panel";
		/// <summary>
		/// For example, 2 gives "fs_mode_2".
		/// </summary>
		public const string FreeSpinModeButtonPatternId = "fs_mode_{0}";
		/// <summary>
		/// No separator is used. For example, 2 gives "frame2".
		/// </summary>
		public const string FramePatternId = "frame{0}";
		public const string ProgressionSound = "progression";
		public const string ButtonRenderTargetId = "upRender";
		/// <summary>
		/// No separator is used. For example, 2 gives "btn_pack2".
		/// </summary>
		public const string BtnPackPatternId = "btn_pack{0}";

		#endregion

		#region Common Feature Types

		/// <summary>
		/// Upper-case type keys for server features. Matching against them is by exact string, so a
		/// change here has to match the server's value. Some values repeat keys defined elsewhere
		/// in this file: "RESPIN" is also ScatterTypeRespin, and "CHECKPOINT" is also
		/// CheckPointType.
		/// </summary>
		public static class FeatureType
		{
			/// <summary>
			/// Feature which allows to generate random winnings based on some probability scenarioGenType e.g. chest choosen by user
			/// </summary>
			public const string RandomEvent = "RANDOM_EVENT";

			/// <summary>
			///     Adds its value to progress that shills from one bonus to over respins
			/// </summary>
			public const string Progressive = "PROGRESSIVE_FEATURE";

			/// <summary>
			///     Adds its value to int progress that Shell from one bonus to over one
			/// </summary>
			public const string DynamicIntProgressive = "INT_PROGRESS";

			/// <summary>
			/// Jackpot
			/// </summary>
			public const string Jackpot = "JACKPOT";

			/// <summary>
			/// In single bonus allows to change icons in ALL reels
			/// </summary>
			public const string RandomReelStrips = "RANDOM_REEL_STRIPS";

			public const string GrowingIcon = "GROWING_ICON_FEATURE";

			/// <summary>
			/// Mini bonus by choozing chest
			/// </summary>
			public const string CatchingFrame = "CATCHING_FRAME";


			/// <summary>
			/// Mini Game feature id
			/// </summary>
			public const string MiniGame = "MINI_GAME";

			/// <summary>
			/// One from "breaking chest" mini bonuses
			/// </summary>
			public const string GameFieldsIds = "GAME_FIELDS_IDS_FEATURE";

			/// <summary>
			/// One from "breaking chest" mini bonuses
			/// </summary>
			public const string RandomPrizePoolIncreasing = "RANDOM_PRIZE_POOL_INCREASING_FEATURE";

			public const string Icon = "ICON";

			/// <summary>
			/// Simple respins in common respins mode
			/// </summary>
			public const string Spin = "SPIN";

			/// <summary>
			/// Bonus game mini game feature id
			/// </summary>
			public const string BonusGame = "BONUS_GAME";

			/// <summary>
			/// Single bonus event featureId 
			/// </summary>
			public const string IconReplacement = "ICON_REPLACEMENT";

			/// <summary>
			/// Icon that will overlay all other reels after some time
			/// </summary>
			public const string IconsGroupsRespin = "INITIAL_ICONS_GROUPS";

			/// <summary>
			/// Single bonus replacing icon feature id
			/// </summary>
			public const string SwapIcons = "SWAP_ICONS";

			/// <summary>
			/// Former setup progresive. Removed it as we dont need it. Masm existing feature (?)
			/// </summary>
			public const string MysteryIcon = "MYSTERY_ICON";

			/// <summary>
			/// In Single bonuses allows to set some feature.
			/// </summary>
			public const string MultiplierReplacement = "MULTIPLIER_REPLACEMENT";

			public const string PositionTracker = "POSITION_TRACKER";

			/// <summary>
			/// Sore 'boss' icon for some bonus games - chest,bingo, etc
			/// </summary>
			public const string MovingIcon = "MOVING_ICON";


			/// <summary>
			/// In slots like Lannister's during all free spins mode adds each new feature include sticky wild on feach new free spins triggered service
			/// </summary>
			/// <remarks>
			/// featureId - feature Id that should replace existing feature
			/// featureType - which feature should replce exisiting
			/// </remarks>
			public const string Collection = "COLLECTION";

			/// <summary>
			/// Icons that user can buy for some reason e.g. building game
			/// </summary>
			public const string Collectible = "COLLECTIBLE";

			public const string Combination = "COMBINATION";

			/// <summary>
			/// In free spins modes set number of free spin for free spins mode
			/// </summary>
			public const string ViewReels = "VIEW_REELS";

			/// <summary>
			/// In progress ballon applay amount of points need to increas the current progress.
			/// </summary>
			public const string Checkpoint = "CHECKPOINT";

			public const string User = "USER";

			/// <summary>
			/// Limited respins mode feature message type. Respins that keeps respinning to some particular number.
			/// </summary>
			public const string Respin = "RESPIN";

			public const string ExternalGame = "EXTERNAL_GAME";

			public const string TotalBetRange = "TOTAL_BET_RANGE";

			/// <summary>
			/// Used to restore Current win amount. Only updates latest win amount as server knows current bet!
			/// </summary>
			public const string FeatureBet = "FEATURE_BET";

			public const string AverageTotalBet = "AVERAGE_TOTAL_BET";

			public const string AverageTotalBetInfo = "AVERAGE_TOTAL_BET_INFO";

			/// <summary>
			/// Sits among the feature types, but the value "AVERAGE_BET" is a key name.
			/// </summary>
			public const string AverageBetKey = "AVERAGE_BET";

			public const string GameFieldsFeature = "GAME_FIELDS_FEATURE";

			///Is a feature for delayed prize pool
			public const string DelayedPrizePool = "DELAYED_PRIZE_POOL";

			/// <summary>
			/// Used to 'freeze' amount of free spins in packages, similar to progress.
			/// </summary>
			public const string DelayedFreeSpinsAmount = "DELAYED_FREE_SPINS_AMOUNT";

			public const string CollectionFeature = "COLLECTION_FEATURE";

			public const string ResetProgress = "RESET_PROGRESS";

			public const string PersonalJackpot = "PERSONAL_JACKPOT";

			///Another feature for personal jackpot, maybe decimal
			public const string DelayedJackpot = "DELAYED_JACKPOT";

			public const string BingoFeature = "BINGO_CARD";

			public const string BingoNumber = "BINGO_NUMBER";

			public const string TimeMachineSuperWin = "TIME_MACHINE_SUPER_WIN";

			public const string ExternalCollections = "EXTERNAL_COLLECTION";

			public const string DelayedPersonalJackpot = "DELAYED_PERSONAL_JACKPOT";

			public const string DynamicIconReplacement = "DYNAMIC_ICON_REPLACEMENT";

			/// <summary>
			///     Slot level multiplier of selected icon.
			/// </summary>
			public const string DelayedBlastIcon = "DELAYED_BLAST_ICON";

			public const string GoldenIcons = "GOLDEN_ICONS";

			public const string PersonalGameMania = "PERSONAL_GAME_MANIA";

			public const string FeatureMode = "FEATURE_MODE";

			/// <summary>
			/// The constant name does not contain "Zonal", but the value does.
			/// </summary>
			public const string DelayedFreeSpins = "DELAYED_ZONAL_FREE_SPINS";

			public const string DelayedZonalRespins = "DELAYED_ZONAL_RESPINS";
			
			public const string DelayedRespins = "DELAYED_RESPINS";

			public const string JackpotBetRanges = "JACKPOT_BET_RANGES";

			public const string IconsGroups = "ICONS_GROUPS";

			public const string DelayedScatterBucks = "DELAYED_SCATTER_BUCKS";

			public const string AccumulatedWin = "ACCUMULATED_WIN";

			public const string AverageTotalBetForIconGroups = "CUSTOM_AVERAGE_BET_FOR_ICON_GROUPS";

			public const string AvailableTotalBets = "AVAILABLE_TOTAL_BETS";

			public const string RemoteBonusGame = "REMOTE_BONUS_GAME";

			public const string Invoker = "INVOKER";

			public const string DataReceived = "DATA_RECEIVED";

			public const string TotalBetMultiplier = "TOTAL_BET_MULTIPLIER";

			/// <summary>
			/// A list of pairs rather than a dictionary, so lookups scan it in order and nothing
			/// rejects a repeated FeaturesType. Only these seven types have a string key here; any
			/// other FeaturesType finds no entry. The field cannot be reassigned, but the list
			/// itself can still be changed at run time.
			/// </summary>
			public static readonly List<KeyValuePair<FeaturesType, string>> TypeMap = new List<KeyValuePair<FeaturesType, string>>
			{
				new KeyValuePair<FeaturesType, string>(FeaturesType.BonusGame, FeatureType.BonusGame),
				new KeyValuePair<FeaturesType, string>(FeaturesType.MiniGame, FeatureType.MiniGame),
				new KeyValuePair<FeaturesType, string>(FeaturesType.Checkpoint, FeatureType.Checkpoint),
				new KeyValuePair<FeaturesType, string>(FeaturesType.Combination, FeatureType.Combination),
				new KeyValuePair<FeaturesType, string>(FeaturesType.FeatureBet, FeatureType.FeatureBet),
				new KeyValuePair<FeaturesType, string>(FeaturesType.ProgressiveFeature, FeatureType.Progressive),
				new KeyValuePair<FeaturesType, string>(FeaturesType.Jackpot, FeatureType.Jackpot)
			};
		}

		#endregion

		/// <summary>
		/// Internal, so it is visible only within this assembly.
		/// </summary>
		internal static class DebugLines
		{
			/// <summary>
			///     Line for Slot Duration changing.
			///     "k" set1, "l" set2, ":" call, "Enter" debug setting open. Change "Slot Duration: by +- 10ms.
			/// </summary>
			public const int SlotDurationTimer = 18;
		}

		#region FeatureVersionProtocol

		/// <summary>
		/// These are camelCase field names used in the feature payload. They are a different
		/// vocabulary from the upper-case type keys in FeatureType (for example "checkpoint" here
		/// and "CHECKPOINT" there), so one set cannot stand in for the other.
		/// </summary>
		public static class FeatureVersionProtocol
		{
			#region Progressive

			public const string Progressive = "progressiveFeature";

			public const string ProgressReset = "progressReset";

			#endregion

			#region Checkpoint

			public const string Checkpoint = "checkpoint";

			#endregion

			#region Respin

			public const string RespinTriggered = "reSpinTriggered";

			public const string Respin = "reSpin";

			public const string RespinFinished = "reSpinFinished";

			#endregion

			#region MysteryIcon

			public const string MysteryIcon = "mysteryIcon";

			#endregion

			#region Replacement

			public const string IconReplacement = "iconReplacement";

			#endregion

			#region Combination

			public const string Combination = "combination";

			#endregion

			#region Jackpot

			public const string WinJackpot = "winJackpot";

			#endregion

			#region SpinResults

			public const string WinCoins = "winCoins";

			public const string WinFreeSpinsModeId = "winFreeSpinsModeId";

			public const string WinTotalBetMultiplier = "winTotalBetMultiplier";

			/// <summary>
			/// Multiplier applied to bet to get correct 'personal' rate. Coefficient applied on server side (!)
			/// </summary>
			public const string WinBetMultiplier = "winBetMultiplier";


			/// <summary>
			/// Multiplier applied to free spins bet.
			/// </summary>
			public const string WinFreeSpinsMultiplier = "winFreeSpinsMultiplier";

			#endregion

			#region Bonuses

			public const string WinMiniGame = "winMiniGame";

			public const string WinFreeSpins = "winFreeSpins";

			public const string WinBonusGame = "winBonusGame";

			public const string Collectible = "collectible";

			#endregion

			#region AccumulatedWin

			public const string AccumulatedWin = "accumulatedWin";

			#endregion
		}

		#endregion

		/// <summary>
		/// Expression-bodied, so it reads AppResources on every access and is not fixed at compile
		/// time. That is also why it cannot be a const like the patterns around it.
		/// </summary>
		public static string DollarAmountTemplate => AppResources.DollarAmountTemplate;

		/// <summary>
		/// Zero-based reel indexes. The field cannot be reassigned, but the array's contents can,
		/// and every user shares the same instance.
		/// </summary>
		public static readonly int[] FiveReelsArray = {0, 1, 2, 3, 4};
		/// <summary>
		/// Same as the five-reel array, with indexes 0 to 5.
		/// </summary>
		public static readonly int[] SixReelsArray = {0, 1, 2, 3, 4, 5};

		/// <summary>
		/// Maps a mode key to a state index: "regular" maps to 0 and "freespins" maps to 1.
		/// Combined with a pattern such as StaticStatePattern, "freespins" gives "static1".
		/// Dictionary lookups are case-sensitive here, so "Regular" finds no entry and the indexer
		/// throws.
		/// </summary>
		public static readonly Dictionary<string, int> FreespinsElementsStateNames = new Dictionary<string, int>
		{
			{ RegularModeKey,0},
			{ FreespinsModeKey,1}
		};

		/// <summary>
		/// Also read from AppResources on every access. It pairs with BetChooseTxtPatternId below,
		/// which names the text node the result goes into.
		/// </summary>
		public static string BetChooseTextPattern => AppResources.DynamicPaytableBet;
		/// <summary>
		/// For example, 0 gives "txt_bet_0".
		/// </summary>
		public const string BetChooseTxtPatternId = "txt_bet_{0}";
		
		public const string PickSoundId = "sound_pick";

		public const string ProgressToolTipId = "tooltip_proggres";
		public const string DecreaseToolTipId = "tooltip_decreas";
		public const string IncreaseToolTipId = "tooltip_increase";

		/// <summary>
		/// Path to lock proggress popup
		/// </summary>
		public const string LockProgressResourcePath = "slot/popups/LockProgressMaps/scene.object";

		/// <summary>
		/// Id of node that hold lock progress bars
		/// </summary>
		public const string LockProgressButtonMapId = "btn_map";

		/// <summary>
		/// Lock bets. Changing this value will break godly content configs.
		/// </summary>
		public const int LockProgressLockBetRangeId = 0;
		/// <summary>
		/// Unlock bets. Changing this value will break godly content configs.
		/// </summary>
		public const int LockProgressUnlockedBetRangeId = 1;

		/// <summary>
		/// Id for the event of triggering the tooltip for active elements
		/// </summary>
		public const string TooltipShowActivetedJackpotEventId = "TooltipShowActivetedJackpotEvent";
		/// <summary>
		/// Id for the event of triggering the tooltip for non-active elements
		/// </summary>
		public const string TooltipHideActivetedJackpotEventId = "TooltipHideActivetedJackpotEvent";
		/// <summary>
		/// Id of the event used to call the click emulation to deactivate the active lock / unlock button
		/// </summary>
		public const string DeactivetedJackpotEventId = "DeactivetedJackpotEvent";

		/// <summary>
		/// Id of node hold lock/unlockbutton that show up when active lock progress bar Lock/unlock
		/// </summary>
		public const string LockHolderId = "lock_holder";

		/// <summary>
		/// Path to fly icon ballon that containts progress lock bar
		/// </summary>
		public const string FlyIconResourcePath = "slot/popups/progressbar/icon/scene.object";

		/// <summary>
		/// Id of the node contating scene object that hold fly icon both progress bar
		/// </summary>
		public const string FlyIconPinId = "pin_flyIcon";

		/// <summary>
		/// Id of the node contating scene object that hold fly icon both progress bar
		/// </summary>
		public const string FlyIconPinIdPattern = "pin_flyIcon_{0}";

		/// <summary>
		/// Id of the node contaits key animation of fly icon
		/// </summary>
		public const string FlyKey = "fly_key";

		/// <summary>
		/// Id of the node contaits glow animation of fly icon
		/// </summary>
		public const string GlowKey = "glow_key";

		/// <summary>
		/// Id of the node contaits key animation of fly for multiple fly icons
		/// </summary>
		public const string FlyKeyPattern = "fly_key_{0}";

		/// <summary>
		/// Id of the node contaits key animation of splash after fly icon
		/// </summary>
		public const string SplashAfterFlyId = "splash_after_fly";

		/// <summary>
		/// Id of the node contaits sound of fly icon
		/// </summary>
		public const string FlyIconSoundId = "sound_fly";

		/// <summary>
		/// Id of the node contaits sound of fly icon before fly
		/// </summary>
		public const string AnimBeforeFlySound = "anim_before_fly_sound";

		/// <summary>
		/// Animation set ids in this group are the bare names, with no "Set" suffix.
		/// </summary>
		public const string FlyAsyncAnimSetId = "FlyAsync";

		public const string FlyAnimSetId = "FlyAnim";

		public const string FlyAnimWithoutGlowSetId = "FlyAnimWithoutGlow";

		public const string SplashAfterFlySetId = "SplashAfterFly";

		public const string DisposeActionsSetId = "DisposeActions";

		public const string DisposeActionsWithoutGlowSetId = "DisposeActionsWithoutGlow";


		/// <summary>
		/// Path to scene with nudging popup
		/// </summary>
		public const string NudgingWildPath = "slot/popups/nudging/scene.object";

		/// <summary>
		/// Id of element in nudging wild collection animation
		/// </summary>
		public const string NudgingItemPatterm = "nudging_item_{0}";

		/// <summary>
		/// Path to scene with expanding wild popup
		/// </summary>
		public const string ExpandingWildPath = "slot/popups/expandingWild/scene.object";

		/// <summary>
		/// Path to scene with sticky wild feature popup
		/// </summary>
		public const string StickyFeaturePath = "slot/popups/stickywild/scene.object";

		/// <summary>
		/// Pattern for state of sticky wild
		/// </summary>
		public const string StickyPattern = "sticky_{0}";

		/// <summary>
		/// Id of render texture used for displaing transition content
		/// </summary>
		public const string TransitionRenderId = "transitionRender";

		/// <summary>
		/// Id of render texture used for displaing back transition content
		/// </summary>
		public const string BackTransitionRenderId = "backTransitionRender";

		/// <summary>
		/// Id of render texture used for displaing sticky wild content
		/// </summary>
		public const string WildRenderId = "wildRender";

		/// <summary>
		/// Id of render texture used for deactivation sticky wild content
		/// </summary>
		public const string UnstickyRenderId = "scatterRender";

		/// <summary>
		/// Id of state where sticky wild is fully visible
		/// </summary>
		public const string StickyStaticState = "static0";

		/// <summary>
		/// Id of state where deactivated sticky wild is fully visible
		/// </summary>
		public const string UnstickyStaticState = "static1";

		/// <summary>
		/// Id of state when sticky wild is in transition
		/// </summary>
		public const string StickyTransitionState = "transition0";

		/// <summary>
		/// Id of state when deactivated sticky wild is in transition
		/// </summary>
		public const string UnstickyTransitionState = "transition1";

		/// <summary>
		/// A bet index, not an amount. Index 0 is below this threshold.
		/// </summary>
		public const int MinBetIndexForUnlockedGrandJackpot = 1;

		/// <summary>
		/// Number andling feature
		/// </summary>
		public const string NumbersDrawingFeatureId = "NumberDrawing";

		/// <summary>
		/// Number drawing counter path
		/// </summary>
		public const string NumbersDrawingFeaturePath = "slot/popups/numberDrawing/scene.object";

		/// <summary>
		/// Text box number drawing pattern
		/// </summary>
		public const string NumbersDrawingTextBoxPattern = "txt_value{0}";

		/// <summary>
		/// Show number drawing counter popup event id
		/// </summary>
		public const string ShowNumbersDrawingCounterPopupEventId = "ShowNumbersDrawingCounterPopupEventId";

		/// <summary>
		/// Show pre number drawing popup
		/// </summary>
		public const string ShowPreNumbersDrawingdPopupEventId = "ShowPreNumbersDrawingdPopupEventId";

		/// <summary>
		/// Event set pre number drawing popup
		/// </summary>
		public const string ShowPreNumbersDrawingdPopupSetId = "ShowPreNumbersDrawingdPopupSetId";

		/// <summary>
		/// Event set show number drawing counter popup
		/// </summary>
		public const string ShowNumbersDrawingCounterPopupSetId = "ShowNumbersDrawingCounterPopupSetId";

		/// <summary>
		/// Uses snake_case values, unlike most feature ids in this file.
		/// </summary>
		public const string ClashPopupFeatureId = "clash_popup_feature";
		public const string ClashFeatureId = "clash_feature";

		public const string ClashFreeSpinsStartPopupPath = "slot/popups/freespins/clashStart.object";

		public const string ClashFeaturePath = "slot/popups/clash_feature/scene.object";

		public const string StaticIconsResourcePath = "slot/popups/FlyIcon/static.object";

		public const string HeroIconResourcePath = "slot/popups/clash_feature/HeroIcon/scene.object";

		public const string WildAnimationOnPayLineFeatureSetId = "WildAnimationOnPayLineFeatureSetId";
	}
}

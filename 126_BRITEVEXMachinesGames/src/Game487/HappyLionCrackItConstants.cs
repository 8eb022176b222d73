using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game487
{
	using System.Collections.Generic;
	using System;

	using global::ReelsEngine;

	using BRITEVEX.ReelsEngine;

	using BRITEVEX.Machines.Slots.Components.MultiEngine;
	using BRITEVEX.Machines.Slots.Games.Common.IconComparers;

	using SimpleIconComparer = BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine.SimpleIconComparer;

	/// <summary>
	/// 487 game static data  
	/// </summary>
	public static class HappyLionCrackItConstants
	{
		/// <summary>
		/// The win coin grab popup path.
		/// </summary>
		public const string WinCoinGrabPopupPath = "slot/popups/coinGrabWin/scene.object";

		/// <summary>
		/// The welcome coin grab popup path
		/// </summary>
		public const string WelcomeCoinGrabPopupPath = "slot/popups/coinGrabStart/scene.object";

		/// <summary>
		/// The jackpot popup path.
		/// </summary>
		public const string JackpotPopupPath = "slot/popups/jackpotWin/scene_";

		/// <summary>
		/// The jackpot icons feature set identifier
		/// </summary>
		public const string JackpotIconsFeatureSetId = "JackpotIconsFeatureSetId";

		/// <summary>
		/// The adjacent chips feature set identifier
		/// </summary>
		public const string AdjacentChipsFeatureSetId = "AdjacentChipsFeatureSetId";

		/// <summary>
		///     The total final
		/// </summary>
		public const string TotalRespinFeatureState = "TOTAL";

		/// <summary>
		///     The current final
		/// </summary>
		public const string CurrentRespinFeatureState = "CURRENT";

		/// <summary>
		///     The respins number of total final text node
		/// </summary>
		public const string RespinsTriggerNumberTextNode = "numm_total_fs";

		/// <summary>
		///     The adjacent chips background change node
		/// </summary>
		public const string AdjacentChipsBackgroundChangeNode = "green_bg_anim";

		/// <summary>
		///     The coins grab fading background change node
		/// </summary>
		public const string CoinsGrabFadingBackgroundChangeNode = "shadow_bg_anim";

		/// <summary>
		///     The adjacent animation fly icon
		/// </summary>
		public const string AdjacentAnimationFlyIconPattern = "fly_icon_{0}";

		/// <summary>
		/// The node name of the Gold fast chip into when it is transforming to jackpot game
		/// </summary>
		public const string TxtFastCashId = "txt_fastCash";

		/// <summary>
		/// The fly icon path.
		/// </summary>
		public const string FlyIconPath = "slot/popups/FlyIcon/scene.object";

		/// <summary>
		///     The fly icon holder path.
		/// </summary>
		public const string FlyIconHolder = "fly_icons_holder";

		/// <summary>
		/// The sticky holder.
		/// </summary>
		public const string StickyIconHolder = "holder_sticky";

		/// <summary>
		///     The adjacent chips animation duration ms.
		/// </summary>
		public const int AdjacentChipsAnimationDuration = 2000;

		/// <summary>
		///     The max number of chips to be presented at any given time.
		/// </summary>
		public const int MaxIconCount = 100;

		/// <summary>
		/// The reel number corresponding to the first reel engine (which is the second reel acutally)
		/// </summary>
		public const int FirstReelIndex = 1;

		/// <summary>
		/// The nudging wild anim feature identifier
		/// </summary>
		public const string NudgingWildAnimFeatureId = "NudgingWildAnimFeatureId";
		/// <summary>
		/// The nudging wild anim feature path
		/// </summary>
		public const string NudgingWildAnimFeaturePath = "slot/popups/nudgingAnim/scene.object";
		/// <summary>
		/// The nudging particles fly animation id
		/// </summary>
		public const string NudgingParticlesFlyAnim = "anim_nudging";
		/// <summary>
		/// The nudging icons sound identifier
		/// </summary>
		public const string NudgingIconsSoundId = "anim_nudging";

		/// <summary>
		/// The nudging icon index, where NudgingParticles animation will point
		/// </summary>
		public const int NudgingIconIndex = 3;

		/// <summary>
		/// The zero feature ordinal in the xml describing "NudgingT0" group
		/// </summary>
		public const int NudgingTriggerFeatureId = 0;

		/// <summary>
		/// The value is taken from the far-left animation in the fla
		/// </summary>
		public const int ShortNudgingAnimationDelay = 168;

		/// <summary>
		/// The long nudging animation delay
		/// </summary>
		public const int LongNudgingAnimationDelay = 1;

		/// <summary>
		/// Nudging wild trigger animation
		/// </summary>
		public const string NudgingItemPatterm = "nudging_item_2";

		/// <summary>
		/// The nudging animation item pattern
		/// </summary>
		public const string NudgingAnimItemPattern = "nudging_anim_item_{0}";

		/// <summary>
		///     The adjacent chips sound identifier.
		/// </summary>
		public const string AdjacentChipsSoundId = "chip_moves_across_sound";

		/// <summary>
		///     The identifier for a new fake icon, keep in sync with xml file
		/// </summary>
		public const int FakeIconId = 1;

		/// <summary>
		/// The long lightning animation render identifier
		/// </summary>
		public const string LongLightningAnimRenderId = "lightning_anim_long";

		/// <summary>
		/// The medium lightning animation render identifier
		/// </summary>
		public const string MediumLightningAnimRenderId = "lightning_anim_medium";

		/// <summary>
		/// The short lightning animation render identifier
		/// </summary>
		public const string ShortLightningAnimRenderId = "lightning_anim_short";

		/// <summary>
		/// Identifier for major jackpot. Corresponds to fast cash icon Major
		/// </summary>
		public const int MajorJackpotId = 1;

		/// <summary>
		/// Identifer for minor jackpot. Corresponds to fast cash icon Minor
		/// </summary>
		public const int MinorJackpotId = 2;

		/// <summary>
		/// Identifier for mini jackpot. Corresponds to fast cash icon Mini
		/// </summary>
		public const int MiniJackpotId = 3;

		/// <summary>
		/// "show_gold" state in gold_chip_anim.
		/// </summary>
		public const string ShowGoldState = "show_gold";

		/// <summary>
		/// Chip with gold icon control node
		/// </summary>
		public const string GoldChipControlNode = "gold_chip";

		/// <summary>
		/// Chip with red icon control node
		/// </summary>
		public const string RedChipControlNode = "red_chip";

		/// <summary>
		/// Chip multipliers id in gold_chip_anim and red_chip_anim
		/// </summary>
		public const int FireCrackersWinBoxStateId = 2;

		/// <summary>
		/// The default chip text
		/// </summary>
		public const string DefaultChipText = "0";

		/// <summary>
		/// The gold minor text node
		/// </summary>
		public const string GoldMinorTextNode = "minor_txt";

		/// <summary>
		/// The gold mini text node
		/// </summary>
		public const string GoldMiniTextNode = "mini_txt";

		/// <summary>
		/// The gold major text node
		/// </summary>
		public const string GoldMajorTextNode = "major_txt";

		/// <summary>
		/// The red chip text node
		/// </summary>
		public const string RedChipTextNode = "redchip_txt";

		/// <summary>
		///     The crack it animation feature set identifier
		/// </summary>
		public const string CrackItAnimationFeatureSetId = "CrackItAnimationFeatureSetId";

		/// <summary>
		///   Widht of HappyLionCrackIt reels
		/// </summary>
		public const int ReelWidth = 5;

		/// <summary>
		/// The crack it animation border animation identifier
		/// </summary>
		public const string CrackItAnimationBorderAnimationId = "CrackItAnimationBorderAnimationId";

		/// <summary>
		/// The crack it animation border dispose identifier
		/// </summary>
		public const string CrackItAnimationBorderDisposeId = "CrackItAnimationBorderDisposeId";

		/// <summary>
		/// The progress state
		/// </summary>
		public const string ProgressState = "progress";

		/// <summary>
		/// The boarder fcontainer path
		/// </summary>
		public const string BorderFeatureContainerResourcePath = "slot/popups/ChainReaction/scene.object";

		/// <summary>
		///     The chain reaction path.
		/// </summary>
		public const string ChainReactionPath = "slot/popups/ChainReaction/scene.object";

		/// <summary>
		///     The chain feature set identifier.
		/// </summary>
		public const string ChainReactionFeatureSetId = "ChainReactionFeatureSetId";

		/// <summary>
		/// The non existing previous chip multiplier.
		/// </summary>
		/// <remarks>it needed in MagnifyChainAnimation class only, when trested depends on fixed bug conditions</remarks>
		public const int NonExistingPreviousChipMultiplier = -2;

		/// <summary>
		/// The static icon chip multiplier.
		/// </summary>
		/// <remarks>it needed in MagnifyChainAnimation class only, when trested depends on fixed bug conditions</remarks>
		public const int StaticIconChipMultiplier = -1;

		/// <summary>
		/// The mini chip rendering control node name.
		/// </summary>
		public const string LoopingGoldMiniChipControlNodeName = "chain_mini_anim";

		/// <summary>
		/// The minor chip rendering control node name.
		/// </summary>
		public const string LoopingGoldMinorChipControlNodeName = "chain_minor_anim";

		/// <summary>
		/// The major chip rendering control node name.
		/// </summary>
		public const string LoopingGoldMajorChipControlNodeName = "chain_major_anim";

		/// <summary>
		/// The red looping chip control node name.
		/// </summary>
		public const string LoopingRedChipControlNodeName = "chain_red_anim";

		/// <summary>
		/// The red static chip control node name.
		/// </summary>
		public const string StaticRedChipControlNodeName = "chain_red_anim_static";

		/// <summary>
		/// The gold static chip control node name.
		/// </summary>
		public const string StaticGoldChipControlNodeName = "chain_gold_anim_static";

		/// <summary>
		/// The magnify mini chip state name.
		/// </summary>
		public const string MagnifyGoldMiniChipStateName = "magnifyMini";

		/// <summary>
		/// The magnify minor chip state name.
		/// </summary>
		public const string MagnifyGoldMinorChipStateName = "magnifyMinor";

		/// <summary>
		/// The magnify major chip state name.
		/// </summary>
		public const string MagnifyGoldMajorChipStateName = "magnifyMajor";
		
		/// <summary>
		/// The magnify red chip state name.
		/// </summary>
		public const string MagnifyRedChipStateName = "magnifyRed";

		/// <summary>
		/// The mini text control node name.
		/// </summary>
		public const string GoldMiniTextControlNodeName = "showMini";

		/// <summary>
		/// The minor text control node name.
		/// </summary>
		public const string GoldMinorTextControlNodeName = "showMinor";

		/// <summary>
		/// The major text control node name.
		/// </summary>
		public const string GoldMajorTextControlNodeName = "showMajor";
		
		/// <summary>
		/// The red text control node name.
		/// </summary>
		public const string RedTextControlNodeName = "showRed";

		/// <summary>
		/// The loop state name
		/// </summary>
		public const string LoopStateName = "loop";

		/// <summary>
		/// The static state name
		/// </summary>
		public const string StaticStateName = "static";

		/// <summary>
		/// The chip value position pattern. Use string.Format(chipValuePosition, id);
		/// </summary>
		public const string ChipValuePositionPattern = "chipValuePosition{0}";

		/// <summary>
		/// The magnify state name
		/// </summary>
		public const string MagnifyStateName = "magnify";

		/// <summary>
		/// The nudging holder. 
		/// </summary>
		public const string NudgingHolder = "holder_nudging";

		/// <summary>
		/// The chain reaction holder.
		/// </summary>
		public const string ChainReactionHolder = "chain_reaction_holder";
		
		/// <summary>
		/// The identifier of the reel engine where the free state is happening 
		/// </summary>
		public const int CoinGrabReelEngineIndex = 1;

		///<summary>
		///    The id of wild icon
		///</summary>
		public const int WildIconId = 3;
		
		///<summary>
		///    The id of wilds expanded icon
		///</summary>
		public const int ExpandedWildIconId = 18;

		/// <summary>
		///     The rows.
		/// </summary>
		public const int ReelHeight = 3;

		/// <summary>
		///     The static set identifier
		/// </summary>
		public const string StaticSetId = "StaticSetId";

		/// <summary>
		///     The dispose static set identifier
		/// </summary>
		public const string DisposeStaticSetId = "DisposeStaticSetId";
	
		/// <summary>
		///     The hide static set identifier
		/// </summary>
		public const string HideStaticSetId = "HideStaticSetId";

		/// <summary>
		///     The static nudging wild
		/// </summary>
		public const string StaticNudgingWild = "slot/popups/nudgingStatic/scene.object";

		/// <summary>
		///     The win line delay
		/// </summary>
		public const int WinLineDelay = 50;

		/// <summary>
		/// Delay used to show the first icon of a line after the magnify animation has ended
		/// </summary>
		public const int ShowTextAnimAfterMagnifyDelay = 707;

		/// <summary>
		///     The border animation delay
		/// </summary>
		public const int BorderAnimationDelay = 30;

		/// <summary>
		///     Sound id used by the chain maginification animation.
		/// </summary>
		public const string ChainSoundId = "chain_sound";

		/// <summary>
		/// Maximum number of respins allowed while being inside this game, used to lock repsin animations containers
		/// </summary>
		public const int MaximumNumberOfRespins = 5;

		/// <summary>
		///     Set identifier.
		/// </summary>
		public const string GrandJackpotSetId = "GrandJackpotSetId";
		
		/// <summary>
		/// Machine ID
		/// </summary>
		public const int GameId = 487;

		/// <summary>
		/// Holder name
		/// </summary>
		public const string AnticipatorsHolder = "anticipators_holder";

		/// <summary>
		/// This is the same holder name as SecondBorderFeatureHolder, so both features are placed
		/// in one node.
		/// </summary>
		public const string CrackItFeatureHolder = "holder_top";

		/// <summary>
		/// The four border holders go round clockwise: right, top, left and bottom.
		/// </summary>
		public const string FirstBorderFeatureHolder = "holder_right";

		/// <summary>
		/// Shares "holder_top" with CrackItFeatureHolder.
		/// </summary>
		public const string SecondBorderFeatureHolder = "holder_top";

		/// <summary>
		/// Left border holder.
		/// </summary>
		public const string ThirdBorderFeatureHolder = "holder_left";

		/// <summary>
		/// Bottom border holder.
		/// </summary>
		public const string FourthBorderFeatureHolder = "holder_bot";

		/// <summary>
		/// Names of the corner sphere nodes on the border.
		/// </summary>
		public const string TopRightSphereNodeName = "ball_right_top";
		/// <summary>
		/// Top-left corner sphere node.
		/// </summary>
		public const string TopLeftSphereNodeName = "ball_left_top";

		/// <summary>
		/// Bottom-right corner sphere node.
		/// </summary>
		public const string BotRightSphereNodeName = "ball_right_bot";

		/// <summary>
		/// Bottom-left corner sphere node.
		/// </summary>
		public const string BotLeftSphereNodeName = "ball_left_bot";

		/// <summary>
		/// AnimationSet name for animaiton from progress frame to static frame
		/// </summary>
		public const string CrackItStaticAnimationBorderAnimationId = "CrackItStaticAnimationBorderAnimationId";
		
		/// <summary>
		/// Pause in ms between consecutive magnify animations.
		/// </summary>
		public const int DelayBetweenMagnifyAnimations = 354;

		/// <summary>
		/// The show end state.
		/// </summary>
		public const string ShowEndState = "showEnd";
        
		/// <summary>
		/// The show 0 state.
		/// </summary>
		public const string ShowZeroState = "show0";

		/// <summary>
		///     The crack it feature logo animation delay
		/// </summary>
		public const int CrackItFeatureLogoAnimationDelay = 1200;

		// the delay from the start of animation when RespinStarted event is dispatched by CrackItRespinAnimation 
		public const int DelayBeforeRespinBegins = 1000;

		/// <summary>
		/// Animation set id that removes the crack it animation resources.
		/// </summary>
		public const string CrackItAnimationRemoveResources = "CrackItAnimationRemoveResources";

		/// <summary>
		/// The feature set id and the animation set id carry the HappyLion prefix, so they must
		/// stay distinct from the shared ids without it.
		/// </summary>
		public const string WildsAddedFeatureSetId = "HappyLionWildsAddedFeatureSetId";
		/// <summary>
		/// Animation set id for the wilds added animation.
		/// </summary>
		public const string WildsAddedAnimationId = "HappyLionWildsAddedAnimationSetId";

		// Sound endpoint identifier
		public const string ReelAccelerationSoundNodeId = "reel_acceleration_sound";
		// common reel winds with wild space bonus delay: 5 sec
		public const int ReelAccelerationDelay = 5000;

		// Identifier: dynamically add text "Wild added" over a gold chips while wild is expanded in respin game
		public const string WildsAddedResourceId = "wildAdded";
		
		/// <summary>
		/// The delay that allows the nudging animation to run for bottom right wild.
		/// </summary>
		public const int NudgingWildCorrectIconsDelay = 415;
		
		/// <summary>
		///     The slot parameters
		/// </summary>
		public static readonly SlotParams SlotParams = new(
			reelsCount: ReelHeight,
			linesCount: 5,
			wildIconIds: new[]
			{
				3
			},
			bonusIconIds: new[]
			{
				2
			},
			longIcons: null,
			symbols: new List<Symbol>
			{
				new (3, 3, 1),
				new(18, 3, 1),
			},
			respinOneIconAnimationEnabled: false,
			alternativeRegularIdsPerEngine: null,
			alternativeRespinIdsPerEngine: null,
			lockedReelEngineIndex: 0,
			firstReelIndex: 1,
			usableReelEnginesCount: -1,
			useWinlineMappingForNonWinningLines: false,
			skipCalulationIfOnlyFakeIconsPresent: false);

		/// <summary>
		///     The slot parameters for independent reels
		/// </summary>
		public static readonly SlotParams SlotParamsIndependent = new (
			reelsCount: ReelHeight,
			linesCount: 5,
			wildIconIds: new[]
			{
				3, 
				18,
			},
			bonusIconIds: new[]
			{
				2
			},
			longIcons: null,
			symbols: null,
			respinOneIconAnimationEnabled: false,
			alternativeRegularIdsPerEngine: null,
			alternativeRespinIdsPerEngine: null,
			lockedReelEngineIndex: 0,
			firstReelIndex: 1,
			usableReelEnginesCount: -1,
			useWinlineMappingForNonWinningLines: false,
			skipCalulationIfOnlyFakeIconsPresent: false);
		/// <summary>
		/// Mapping for wild expander winlines
		/// </summary>
		/// <remarks>
		/// Key is a count of reels in a game
		/// Value depends on SpinWinLinesCalculatorFactory.CreateAll(...) 
		/// </remarks>
		public static WinLinesMapping[] WinLinesMapping = { new WinLinesMapping(1, 243) };

		/// <summary>
		///     Special ruless for win calculations.
		/// </summary>
		public static readonly GroupsIconComparerInfo[] IconComparerInfos =
		{
			// Crack it!
			new (new[] { 34 }, SimpleIconComparer.CompareIconsYandX),
           
			new (new[] { 53 }, SimpleIconComparer.CompareIconsYandX),
            
			// Scatters
			new (new[] { 3 }, SimpleIconComparer.CompareIconsInvertYandX),
		};

		/// <summary>
		///     Jackpot icons.
		/// </summary>
		public static readonly int[] JackpotIconsIds = { 21, 22, 23, 31, 32, 33, 41, 42, 43, 71, 72, 73 };

		/// <summary>Icon ids of feature to trigger nudging and wild icons transition</summary>
		public static readonly int[] NudgingTriggerFeatureIds = { NudgingTriggerFeatureId };

		/// <summary>
		/// Special icon ids.
		/// </summary>
		public static readonly int[] SpecialIcons = { 1, 44 };
		
		/// <summary>
		/// Line indexes used for nudging wilds.
		/// </summary>
		public static readonly int[] NudgingWildLineIndexes = { 0, 2 };

		/// <summary>
		/// Collection setup for icon 3, the wild id, over positions 1, 2 and 3.
		/// </summary>
		public static readonly ReelsIconInfo[] CollectionIconConfig =
		{
			new(3, new[] { 1, 2, 3 })
		};

		/// <summary>
		/// Wild icon 3 on rows 1, 2 and 3.
		/// </summary>
		public static readonly ReelIconInfo[] NudgingWildIcons = {
			new(1, 3), new(2, 3), new(3, 3)
		};

		/// <summary>
		/// Ties the "ICON_REPLACEMENT" feature type to the nudging trigger feature ids. The array
		/// is the same instance as NudgingTriggerFeatureIds, so a change to that array applies here
		/// too.
		/// </summary>
		public static KeyValuePair<string, int[]>[] ReplaceStopIconsFeatureTypesToIdsMap =
		{
			new("ICON_REPLACEMENT", NudgingTriggerFeatureIds),
		};

		/// <summary>
		/// The replacing icons source
		/// </summary>
		public static readonly int[] ReplacingIconsSource = 
		{
			4, 5, 6, 7, 8, 9, 10, 11, 12
		};
		
		/// <summary>
		///     Replacement ids for regular spin.
		/// </summary>
		public static readonly int[] RegularSpinTargetIconReplace =
		{
			2,
			6,

			4,
			5,
			6,
			7,
			8,
			9,
			10,
			11,
			12,

			21,
			22,
			23,

			24,
			25,
			26,
			27,
			28,
			
			68,
			3,
		};
		
		/// <summary>
		/// The regular spin source icon replace.
		/// </summary>
		public static readonly int[][] RegularSpinSourceIconReplace =
		{
			new[] { 52 },

			new[] { 53 },

			new[] { 54 },
			new[] { 55 },
			new[] { 56 },
			new[] { 57 },
			new[] { 58 },
			new[] { 59 },
			new[] { 60 },
			new[] { 61 },
			new[] { 62 },

			new[] { 31, 41 },
			new[] { 32, 42 },
			new[] { 33, 43 },

			new[] { 34, 44 },
			new[] { 35, 45 },
			new[] { 36, 46 },
			new[] { 37, 47 },
			new[] { 38, 48 },
			
			new[] { 69 },

			// no icon - the value is used to replace previous icon with an empty one
			new[] { -1 }
		};
		
		/// <summary>
		/// The re spin target icon replace.
		/// </summary>
		public static readonly int[] ReSpinTargetIconReplace =
		{
			52,

			53,

			54,
			55,
			56,
			57,
			58,
			59,
			60,
			61,
			62,

			52,
			53,
			54,

			55,
			56,
			57,
			58,
			59,
			
			69,
			
			53,
		};
		
		/// <summary>
		/// The re spin source icon replace.
		/// </summary>
		public static readonly int[][] ReSpinSourceIconReplace =
		{
			new[] { 2 },
			new[] { 3 },

			new[] { 4 },
			new[] { 5 },
			new[] { 6 },
			new[] { 7 },
			new[] { 8 },
			new[] { 9 },
			new[] { 10 },
			new[] { 11 },
			new[] { 12 },

			new[] { 21 },
			new[] { 22 },
			new[] { 23 },

			new[] { 24 },
			new[] { 25 },
			new[] { 26 },
			new[] { 27 },
			new[] { 28 },
			
			new[] { 68 },
			
			new[] { 16 },
		};

		/// <summary>
		/// The icon ids per engine
		/// </summary>
		public static readonly int[][] IconIdsPerEngine =
		{
			RegularSpinTargetIconReplace,
			ReSpinTargetIconReplace,
		};

		/// <summary>
		/// Contains probability for fake respins in percents
		/// </summary>
		public static readonly double[] FakeIconProbabilities =
		{
			43.88, 69.29, 81.98, 89.59, 94.67, 97.21, 98.48, 100.0
		};

		/// <summary>
		/// The hi low icon ids.
		/// </summary>
		public static readonly int[] HiLowIconIds =
		{
			4,
			5,
			6,
			7,
			8,
			9,
			10,
			11,
			12
		};

		/// <summary>
		/// The fast cash base game icon ids
		/// </summary>
		public static readonly int[] FastCashBaseGameIconIndexes =
		{
			21, 22, 23, 24, 25, 26, 27, 28
		};

		/// <summary>
		/// The fast cash icon ids.
		/// </summary>
		public static readonly int[] FastCashIconIndexes =
		{
			21, 22, 23, 24, 25, 26, 27, 28,
			31, 32, 33, 34, 35, 36, 37, 38
		};

		/// <summary>
		///     The fast cash icon ids.
		/// </summary>
		public static readonly int[] FastCashIconRegularIndexes =
		{
			21, 22, 23, 24, 25, 26, 27, 28,
			68
		};

		/// <summary>
		/// The fast cash icon ids.
		/// </summary>
		public static readonly int[] FastCashIconRespinIndexes =
		{
			31, 32, 33, 34, 35, 36, 37, 38,
			69
		};

		/// <summary>
		///     The fast cash icon ids.
		/// </summary>
		public static readonly int[] FastCashIconFakeReelsRespinIndexes =
		{
			21, 22, 23, 24, 25, 26, 27, 28
		};

		/// <summary>
		///     The fast cash icon ids.
		/// </summary>
		public static readonly int[] FastCashIconFakeReelsChangeTextIndexes =
		{
			31, 32, 33, 34, 35, 36, 37, 38
		};

		/// <summary>
		///     The fast cash icon ids.
		/// </summary>
		public static readonly int[] RespinsCounterFastCashIndexes =
		{
			21, 22, 23, 24, 25, 26, 27, 28,
			31, 32, 33, 34, 35, 36, 37, 38
		};

		/// <summary>
		/// The replacement tables are passed as pairs, and each target at index i goes with the
		/// source array at the same index. Both the regular and the respin tables hold 21 entries,
		/// so an entry added or removed on one side must be matched on the other.
		/// </summary>
		public static readonly CashSlotContext HappyLionCrackItSlotsContext = new CashSlotContext(
			fastCashIconIndexes: FastCashIconIndexes,
			fastCashIconRegularIndexes: FastCashIconRegularIndexes,
			fastCashIconRespinIndexes: FastCashIconRespinIndexes,
			fastCashIconFakeReelsRespinIndexes: FastCashIconFakeReelsRespinIndexes,
			fastCashIconFakeReelsChangeTextIndexes: FastCashIconFakeReelsChangeTextIndexes,
			regularSpinTargetIconReplace: RegularSpinTargetIconReplace,
			regularSpinSourceIconReplace: RegularSpinSourceIconReplace,
			reSpinTargetIconReplace: ReSpinTargetIconReplace,
			reSpinSourceIconReplace: ReSpinSourceIconReplace,
			fakeIconId: 1,
			iconIdsPerEngine: IconIdsPerEngine,
			fakeIconProbabilities: FakeIconProbabilities,
			hiLowIconIds: HiLowIconIds,
			defaultReelsModeIds: CashSlotConstants.DefaultReelsModeIds,
			independentReelsModeIds: CashSlotConstants.IndependentReelsModeIds);

		/// <summary>
		/// Jackpot keys per machine id. GameId and the variant 11487 each get their own names but
		/// share the same short key.
		/// </summary>
		public static readonly Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId =
			new Dictionary<int, PersonalJackpotKeysDto>
			{
				{ GameId, new PersonalJackpotKeysDto("happyLionCrackIt", "HappyLionCrackIt", "happyLionCrackIt", "hlci") },
				{ 11487, new PersonalJackpotKeysDto("happyLionCrackItSlotoQuest", "HappyLionCrackItSlotoQuest", "happyLionCrackItSlotoQuest", "hlci") }
			};

		/// <summary>
		/// Maps an icon id to the icon id whose sound is played. The keys are the HiLowIconIds 4 to
		/// 12. Ids 4 to 8 share the sound of 4, and ids 9 to 12 share the sound of 9.
		/// </summary>
		public static readonly KeyValuePair<int, int>[] SoundMapping =
		{
			new (4, 4), //  fastCashA
			new (5, 4), //  fastCashK  
			new (6, 4), //  fastCashQ   
			new (7, 4), //  fastCashJ    
			new (8, 4), //  fastCash10   
			new (9, 9), //  fastCash 9   
			new (10, 9), // fastCash8
			new (11, 9),// "fastCash7", 
			new (12, 9),// "fastCash6"
		};

		/// <summary>
		/// State indices for the free-spins elements. Each name must match a state of the same name
		/// on the rendered node.
		/// </summary>
		public static readonly Dictionary<string, int> FreeSpinsElementsStateNames =
			new Dictionary<string, int>
			{
				{ "regular", 0 },
				{ "freespins", 1 },
				{ "respins", 2 },
			};

		/// <summary>
		/// The long, medium and short lightning position lists together cover each of the 15 grid
		/// positions (0 to 14) exactly once. A position added to one list must be taken out of the
		/// others.
		/// </summary>
		public static readonly int[] LongLightningAnimationPositions =
		{
			0, 4, 5, 9, 10, 11, 12, 13, 14,
		};

		/// <summary>
		/// These are the middle-row positions 6, 7 and 8, which sit in the same columns as the
		/// CornerCaseData keys.
		/// </summary>
		public static readonly int[] MediumLightningAnimationPositions =
		{
			6, 7, 8,
		};

		/// <summary>
		/// These are the top-row positions 1, 2 and 3. Positions 0 and 4 are the top-row corners
		/// and stay in the long list.
		/// </summary>
		public static readonly int[] ShortLightningAnimationPositions =
		{
			1, 2, 3,
		};

		/// <summary>
		/// Maps a gold icon id to its jackpot id. The values 1, 2 and 3 must stay equal to
		/// MajorJackpotId, MinorJackpotId and MiniJackpotId. Ids 21 to 23 are the base-game gold
		/// icons and 31 to 33 are their respin counterparts.
		/// </summary>
		public static readonly Dictionary<int, int> IconIndexFastCashJackpots = new Dictionary<int, int>
		{
			{ 33, 3 }, // Mini
			{ 32, 2 }, // Minor
			{ 31, 1 }, // Major

			{ 23, 3 }, // Mini
			{ 22, 2 }, // Minor
			{ 21, 1 }, // Major
		};
		
		/// <summary>
		/// This is the union of the mini, minor and major gold id lists below, and it must change
		/// together with them and with IconIndexFastCashJackpots.
		/// </summary>
		public static readonly int[] GoldIconsIds =
		{
			21, 22, 23,
			31, 32, 33,
		};

		/// <summary>
		/// The ids must match those that IconIndexFastCashJackpots maps to MiniJackpotId (3).
		/// </summary>
		public static readonly int[] MiniGoldIconsIds =
		{
			23, 33
		};

		/// <summary>
		/// The ids must match those that IconIndexFastCashJackpots maps to MinorJackpotId (2).
		/// </summary>
		public static readonly int[] MinorGoldIconsIds =
		{
			22, 32
		};

		/// <summary>
		/// The ids must match those that IconIndexFastCashJackpots maps to MajorJackpotId (1).
		/// </summary>
		public static readonly int[] MajorGoldIconsIds =
		{
			21, 31
		};
		
		/// <summary>
		/// Each key is a set of grid positions and its value is every neighbouring position around
		/// that set. Positions are numbered row by row across the 5 by 3 grid (ReelWidth by
		/// ReelHeight), so position 6 is row 1, column 1. Its eight neighbours are 0, 1, 2, 5, 7,
		/// 10, 11 and 12. For the key { 6, 7 }, the value is the union of the neighbours of 6 and 7
		/// with 6 and 7 themselves left out, which gives ten positions. Keys are List instances, so
		/// a lookup has to pass these same list objects rather than new lists with equal contents.
		/// </summary>
		public static Dictionary<List<int>, List<int>> CornerCaseData = new Dictionary<List<int>, List<int>>()
		{
			{
				new List<int>() { 6 }, //first case reel 2
				new List<int>() { 0, 1, 2, 5, 7, 10, 11, 12 }
			},
			{
				new List<int>() { 7 }, //second case reel 3
				new List<int>() { 1, 2, 3, 6, 8, 11, 12, 13 }
			},
			{
				new List<int>() { 8 }, //third case reel 4
				new List<int>() { 2, 3, 4, 7, 9, 12, 13, 14 }
			},
			{
				new List<int>() { 6, 7 }, //fourth case reel 2, reel 3
				new List<int>() { 0, 1, 2, 3, 5, 8, 10, 11, 12, 13 }
			},
			{
				new List<int>() { 7, 8 }, //fifth case reel 3, reel 4
				new List<int>() { 1, 2, 3, 4, 6, 9, 11, 12, 13, 14 }
			},
			{
				new List<int>() { 6, 7, 8 }, //last case reel 2, reel 3, reel 4
				new List<int>()
				{
					0, 1, 2, 
					3, 4, 5, 
					9, 10, 11, 
					12, 13, 14
				}
			},
		};
		
		/// <summary>
		/// Enum that represents the different types of chips present at the game
		/// </summary>
		public enum ChipType
		{
			/// <summary>
			/// Red chip that plays its animation.
			/// </summary>
			Red,
			/// <summary>
			/// Red chip shown without animation.
			/// </summary>
			RedStatic,
			/// <summary>
			/// Gold chip.
			/// </summary>
			Gold
		}
	}
}

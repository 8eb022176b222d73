/*
 * Builds, once in its constructor, a fixed set of values for one slot game and exposes them
 * through get-only properties: reel geometry, icon id groups, timings, asset paths, UI element
 * ids, anticipation rules and the fake reels setup. Several values are derived from ones assigned
 * earlier, so the order of assignments matters. ScatterIcons feeds SlotParams, two anticipation
 * configs and an icon comparer. LowIconsIds feeds the fake reels rules provider, and
 * MultiplierAnticipatorIconIds feeds the multiplier anticipation config. A few string properties
 * are expression-bodied and return the same constant on every read.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.MAAS.Machines.Games.Game526.Slot.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Configs;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.MAAS.Machines.Games.Game526
{
    /// <summary>
    /// The Lucy's Cruise slot configuration.
    /// </summary>
    /// <seealso cref="ISlotsComponents526Configuration"/>
    public class LucyCruiseConfiguration : ISlotsComponents526Configuration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LucyCruiseConfiguration"/> class.
        /// </summary>
        public LucyCruiseConfiguration()
        {
            // Slot ids
            ScatterIcons = new[] { 1 };
            // This wild group gets its own icon comparer at the end of the constructor. Ids 40 to
            // 46 are also the free spins multiplier ids in MultiplierAnticipatorIconIds and the
            // target values of MultiplierIconReplacerAfterAnticipator.
            WildFsIcons = new[] { 2, 40, 41, 42, 43, 44, 45, 46 };
            HiLowIds = new List<int> { 1 };
            // Converted to an array and handed to LucyCruiseRulesConfigProvider when
            // FakeReelsConfigs is built, so it must be assigned before that statement.
            LowIconsIds = new List<int> { 8, 9, 10, 11 };

            // Describes a 3 row by 5 column grid. Only the scatter group is registered here:
            // wildIcons is null, and the wild ids are kept separately in WildFsIcons. ScatterIcons
            // must already be assigned, otherwise null would be passed as scatterIcons.
            SlotParams = new SlotParams(
                rows: 3,
                columns: 5,
                wildIcons: null,
                scatterIcons: ScatterIcons);

            WinLinesMapping = new[]
            {
                new WinLinesMapping(initialLines: 1, correctedLines: 50)
            };

            // Both mappings are null rather than empty arrays, so anything reading these
            // properties receives null.
            IconMapping = null;
            SoundMapping = null;

            MaxIconCount = 50;
            DelayBetweenFastSpins = 500;
            DelayBeforeWinLinesAnimation = 1000;
            DelayBeforeStartingFreeSpins = 500;

            // The key equals the game number used in this namespace, and the message type is a
            // fixed topic string for this game's average bet updates.
            AverageBetKey = "526";
            AverageBetMessageType = "chips.collecting.update.FeatureBuilderLucysCruiseAverage";

            SlotBgRegularSpinStateName = "default";
            SlotBgFreeSpinStateName = "fs";

            FreeSpinsLosePopupPath = "slot/popups/freespins/lose/scene.object";
            // The {0} placeholder takes a mode value; for example, formatting with 2 gives
            // slot/popups/intro/mode_2/scene.object.
            FreeSpinsIntroPopupPatternPath = "slot/popups/intro/mode_{0}/scene.object";
            FreeSpinsIntroStartState = "start";
            FreeSpinsIntroLoopState = "loop";
            ShowLucyChoicePopupEventId = "ShowLucyChoicePopupEventId";
            LucyChoicePopupPath = "slot/popups/freespins/random/scene.object";
            WildFeatureHolderId = "holder_wild";

            FreeSpinsTitle = "fs_title";
            FreeSpinsCurrentCounter = "fs_counter_current";
            FreeSpinsTotalCounter = "fs_counter_total";

            // The multiplier anticipation config below is given this same list instance as its
            // TargetIconIds, not a copy. Adding or removing ids here therefore changes that
            // config's targets as well.
            MultiplierAnticipatorIconIds = new List<int>
            {
                // Base game multiplier icon ids
                30, 31, 32, 33, 34, 35, 36,
                // Bonus game multiplier icon ids
                40, 41, 42, 43, 44, 45, 46
            };
            // Icons to be shown on reels
            MultiplierIconReplacerBeforeViewReels = new Dictionary<int, int>
            {
                { 2, 30 },
                { 3, 31 },
                { 4, 32 },
                { 5, 33 },
                { 6, 34 },
                { 7, 35 },
                { 8, 36 }
            };
            // Base icon id -> FS icon id
            MultiplierIconReplacerAfterAnticipator = new Dictionary<int, int>
            {
                { 30, 40 },
                { 31, 41 },
                { 32, 42 },
                { 33, 43 },
                { 34, 44 },
                { 35, 45 },
                { 36, 46 }
            };

            // Builds five configs, all on game field 0, with distinct AnticipatorId values 0 to 4
            // and distinct Priority values 0 to 4. Two configs target the scatter ids with one
            // possible icon per reel; the one with AnticipatorId 2 needs at least 2 scatters
            // instead of 1 and carries its own spin speed and timing values. The other three
            // target id 2, the multiplier list and id 13, allowing up to 3 per reel. The last two
            // need only 1 icon for a win.
            AnticipationConfigs = new[]
            {
                new AnticipationBaseTypeConfig
                {
                    // ToList creates a new list each time, so the two scatter configs share no
                    // list instance with ScatterIcons or with each other.
                    TargetIconIds = ScatterIcons.ToList(),
                    PossibleIconsAmountPerReels = new List<int> { 1, 1, 1, 1, 1 },
                    Priority = 1,
                    GameFieldId = 0,
                    AnticipatorId = 0,
                    IconsNumForWin = 3,
                    IconsMinNumForAnticipation = 1
                },
                new AnticipationBaseTypeConfig
                {
                    TargetIconIds = new List<int> { 2 },
                    PossibleIconsAmountPerReels = new List<int> { 3, 3, 3, 3, 3 },
                    Priority = 2,
                    GameFieldId = 0,
                    AnticipatorId = 1,
                    IconsNumForWin = 3,
                    IconsMinNumForAnticipation = 1
                },
                new AnticipationBaseTypeConfig
                {
                    TargetIconIds = ScatterIcons.ToList(),
                    PossibleIconsAmountPerReels = new List<int> { 1, 1, 1, 1, 1 },
                    Priority = 0,
                    GameFieldId = 0,
                    AnticipatorId = 2,
                    IconsNumForWin = 3,
                    IconsMinNumForAnticipation = 2,
                    SpinSpeed = 10000,
                    AdditionalTimeInContinuous = 2000,
                    AnticipationAccelerateTime = 20
                },
                new AnticipationBaseTypeConfig // multipliers
                {
                    TargetIconIds = MultiplierAnticipatorIconIds,
                    PossibleIconsAmountPerReels = new List<int> { 3, 3, 3, 3, 3 },
                    Priority = 3,
                    GameFieldId = 0,
                    AnticipatorId = 3,
                    IconsNumForWin = 1,
                    IconsMinNumForAnticipation = 1
                },
                new AnticipationBaseTypeConfig // money pit
                {
                    TargetIconIds = new List<int> { 13 },
                    PossibleIconsAmountPerReels = new List<int> { 3, 3, 3, 3, 3 },
                    Priority = 4,
                    GameFieldId = 0,
                    AnticipatorId = 4,
                    IconsNumForWin = 1,
                    IconsMinNumForAnticipation = 1
                }
            };

            // Only one geometry entry, index 0 with 5 reels. It matches the GameFieldId 0 used by
            // every anticipation config and the 5 columns in SlotParams.
            AnticipationGameFieldsGeometryList = new List<GameFieldGeometryModel>
            {
                new GameFieldGeometryModel
                {
                    GameFieldIndex = 0,
                    ReelsAmount = 5
                }
            };

            // Only format index {2} appears in this pattern, and indices {2} and {3} in the
            // multiplier pattern. Whatever fills these patterns must supply arguments at those
            // positions.
            AnticipationBonusTwinkPattern = "twink_reel_{2}_iconid_1";
            // new int[1] creates a one-element array whose only value is 0.
            AnticipationBonusTwinkIds = new int[1];

            // Unlike the bonus and wild patterns, the icon id here comes from a placeholder rather
            // than being fixed in the text.
            AnticipationMultipliersTwinkPattern = "twink_reel_{2}_iconid_{3}";
            AnticipationMultipliersTwinkIds = new[] { 1, 3 };

            // The icon id 13 is fixed in the text. It is the same id targeted by the fifth
            // anticipation config.
            AnticipationWildTwinkPattern = "twink_reel_{2}_iconid_13";
            AnticipationWildTwinkIds = new[] { 4 };

            // A one-element pattern array, paired with the one-element AnticipationHighlightIds
            // array below.
            AnticipationHighlightPattern = new[] { "hightLight_anticipator_0_reel_{2}" };
            AnticipationHighlightIds = new[] { 2 };

            AnticipationDimmingIds = new[] { 0, 3, 4 };

            FreeSpinsLightsId = "lights";
            FreeSpinsLightsCounter = 4;

            PrecogFeatureHolderId = "holder_precog";

            TopPanelContainerId = "Top_panel_container";
            GemsButtonId = "top_panel_powerups";
            ShopButtonId = "top_panel_shop";
            StoreBalanceContainerId = "top_panel_win";
            StoreBalanceCounterId = "top_panel_coins";

            WatermarksHolder = "watermarks_holder";
            WatermarksName = "watermarks_name";
            WatermarksKey = "watermarks_key";
            WatermarksAnimationType = "LucyCruiseIconWatermarksFlyAnimation";
            WatermarksLocation = "TopRight";
            WatermarksFlyTargetId = "money_pit";
            WatermarksBounceScalePercentage = 100;
            WatermarksFlyDuration = 500;
            WatermarksSizeAspectRatio = 1;
            WatermarksResourcePath = "slot/popups/waterMark/scene.object";
            WatermarksAnimationResourcePath = "slot/popups/waterMarkAnimations/sceneAnim.object";
            WatermarksAnimationUtilsResourcePath = "slot/popups/waterMarkAnimations/sceneUtils.object";
            WatermarksStopSoundId = "wm_stop";
            WatermarksFlySoundId = "wm_fly";
            WatermarksCollectSoundId = "wm_collect";
            BonusIconSoundId = "icon_1";

            // One config serves both regular and free spin modes through the combined flags. It
            // uses an inverted reel order rule, the low icon ids as rules input, and a mode
            // selector keyed by free spin mode id with an empty modifier. The icon enumerator
            // provider receives this instance while the constructor is still running. Properties
            // assigned after this statement, such as the tutorial names and IconComparerInfos, are
            // still null when that provider is constructed.
            FakeReelsConfigs = new IFakeReelsConfig[]
            {
                new FakeReelsConfig(new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                    new LucyCruiseRulesConfigProvider(LowIconsIds.ToArray()),
                    new DefaultReelSetBuilder(),
                    new DefaultRulesChainBuilder(),
                    ReelsModeType.Regular | ReelsModeType.FreeSpin,
                    new LucyCruiseIconEnumeratorProvider(this),
                    new FakeReelModeTypeSelector(FakeReelModeTypeSelector.ByFreeSpinModeId,
                        FakeReelModeTypeSelector.EmptyModifier))
            };

            FirstTimeSlotEnteringTutorialName = "FirstTimeSlotEntering";
            TooltipTutorialInfo = "TooltipTutorialInfo";
            TooltipTutorialId = "tooltip_board";
            OpenTooltipEvent = "OpenTooltipEvent";
            CloseTooltipEvent = "CloseTooltipEvent";

            // Both groups use the same SimpleIconComparer.CompareIconsInvertYandX delegate. The
            // scatter id set and the wild FS id set share no ids, so each id falls into at most
            // one group.
            IconComparerInfos = new []{ 
                new GroupsIconComparerInfo(ScatterIcons, SimpleIconComparer.CompareIconsInvertYandX),
                new GroupsIconComparerInfo(WildFsIcons, SimpleIconComparer.CompareIconsInvertYandX)
            };
        }

        /// <inheritdoc/>
        public string AssetsId => "LucysCruiseSlot";

        /// <inheritdoc/>
        public string NewPlayerTooltipAssetsId => "LucysCruiseNewPlayerTooltip";

        /// <inheritdoc/>
        public string TooltipsConfiguration => "TooltipsConfiguration";

        /// <inheritdoc/>
        public string NewPlayerTooltipConfiguration => "NewPlayerTooltipsConfiguration";

        /// <summary>
        /// Gets scatter icons ids.
        /// </summary>
        public int[] ScatterIcons { get; }

        /// <summary>
        /// Gets wild FS icons ids.
        /// </summary>
        public int[] WildFsIcons { get; }

        /// <summary>
        /// Gets the HiLow icons ids.
        /// </summary>
        public IReadOnlyList<int> HiLowIds { get; }

        /// <summary>
        /// Gets the low icons ids.
        /// </summary>
        public IReadOnlyList<int> LowIconsIds { get; }

        /// <inheritdoc/>
        public SlotParams SlotParams { get; }

        /// <inheritdoc/>
        public WinLinesMapping[] WinLinesMapping { get; }

        /// <inheritdoc/>
        public KeyValuePair<int, int>[] IconMapping { get; }

        /// <inheritdoc/>
        public KeyValuePair<int, int>[] SoundMapping { get; }

        /// <inheritdoc/>
        public int MaxIconCount { get; }

        /// <inheritdoc/>
        public int DelayBetweenFastSpins { get; }

        /// <inheritdoc/>
        public int DelayBeforeWinLinesAnimation { get; }

        /// <inheritdoc/>
        public int DelayBeforeStartingFreeSpins { get; }

        /// <inheritdoc/>
        public string AverageBetKey { get; }

        /// <inheritdoc />
        public string AverageBetMessageType { get; }

        /// <inheritdoc/>
        public string SlotBgRegularSpinStateName { get; }

        /// <inheritdoc/>
        public string SlotBgFreeSpinStateName { get; }

        /// <inheritdoc/>
        public string FreeSpinsLosePopupPath { get; }

        /// <inheritdoc/>
        public string FreeSpinsIntroPopupPatternPath { get; }

        /// <inheritdoc/>
        public string FreeSpinsIntroStartState { get; }

        /// <inheritdoc/>
        public string FreeSpinsIntroLoopState { get; }

        /// <summary>
        /// Gets the ShowLucyChoicePopupEventId.
        /// </summary>
        public string ShowLucyChoicePopupEventId { get; }

        /// <summary>
        /// Gets LucyChoicePopupPath.
        /// </summary>
        public string LucyChoicePopupPath { get; }

        /// <summary>
        /// Gets the WildFeatureHolderId.
        /// </summary>
        public string WildFeatureHolderId { get; }

        /// <inheritdoc/>
        public string FreeSpinsTitle { get; }

        /// <inheritdoc/>
        public string FreeSpinsCurrentCounter { get; }

        /// <inheritdoc/>
        public string FreeSpinsTotalCounter { get; }

        /// <inheritdoc/>
        public string FreeSpinsLightsId { get; }

        /// <inheritdoc/>
        public int FreeSpinsLightsCounter { get; }

        /// <summary>
        /// Gets the multiplier icon anticipator icon ids for base and FS game modes.
        /// </summary>
        public List<int> MultiplierAnticipatorIconIds { get; }

        /// <summary>
        /// Gets configuration for multiplier icon replacer before view reel.
        /// </summary>
        public Dictionary<int, int> MultiplierIconReplacerBeforeViewReels { get; }

        /// <summary>
        /// Gets configuration for multiplier icon replacer after anticipator.
        /// </summary>
        public Dictionary<int, int> MultiplierIconReplacerAfterAnticipator { get; }

        /// <summary>
        /// Gets the anticipation configurations.
        /// </summary>
        public IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; }

        /// <summary>
        /// Gets the game field geometry.
        /// </summary>
        public List<GameFieldGeometryModel> AnticipationGameFieldsGeometryList { get; }

        /// <summary>
        /// Gets the anticipation bonus twink pattern.
        /// </summary>
        public string AnticipationBonusTwinkPattern { get; }

        /// <summary>
        /// Gets the anticipation bonus twink id.
        /// </summary>
        public int[] AnticipationBonusTwinkIds { get; }

        /// <summary>
        /// Gets the anticipation multipliers twink pattern.
        /// </summary>
        public string AnticipationMultipliersTwinkPattern { get; }

        /// <summary>
        /// Gets the anticipation multipliers twink ids.
        /// </summary>
        public int[] AnticipationMultipliersTwinkIds { get; }

        /// <summary>
        /// Gets the anticipation wild twink pattern.
        /// </summary>
        public string AnticipationWildTwinkPattern { get; }

        /// <summary>
        /// Gets the anticipation wild twink ids.
        /// </summary>
        public int[] AnticipationWildTwinkIds { get; }

        /// <summary>
        /// Gets the anticipation highlight pattern.
        /// </summary>
        public string[] AnticipationHighlightPattern { get; }

        /// <summary>
        /// Gets the anticipation highlight ids.
        /// </summary>
        public int[] AnticipationHighlightIds { get; }

        /// <summary>
        /// Gets the anticipation dimming ids.
        /// </summary>
        public int[] AnticipationDimmingIds { get; }

        /// <summary>
        /// Gets the precog feature holder id.
        /// </summary>
        public string PrecogFeatureHolderId { get; }

        /// <summary>
        /// Fixed top panel element ids, each assigned once in the constructor.
        /// </summary>
        public string TopPanelContainerId { get; }
        public string GemsButtonId { get; }
        public string ShopButtonId { get; }
        public string StoreBalanceContainerId { get; }
        public string StoreBalanceCounterId { get; }

        /// <summary>
        /// The watermark values come in three kinds: scene object ids, integer animation parameters
        /// and resource paths, plus the sound ids below.
        /// </summary>
        public string WatermarksHolder { get; }
        public string WatermarksName { get; }
        public string WatermarksKey { get; }
        public string WatermarksAnimationType { get; }
        public string WatermarksLocation { get; }
        public string WatermarksFlyTargetId { get; }
        public int WatermarksBounceScalePercentage { get; }
        public int WatermarksFlyDuration { get; }
        public int WatermarksSizeAspectRatio { get; }
        public string WatermarksResourcePath { get; }
        public string WatermarksAnimationResourcePath { get; }
        public string WatermarksAnimationUtilsResourcePath { get; }
        public string WatermarksStopSoundId { get; }
        public string WatermarksFlySoundId { get; }
        public string WatermarksCollectSoundId { get; }
        public string BonusIconSoundId { get; }
        /// <summary>
        /// These three are expression-bodied, with no backing field, and return the same literal on
        /// each read.
        /// </summary>
        public string LucyCruiseStoreButtonTopic => "LucyCruiseStoreButtonTopic";
        public string UnlockStoreButtonEvent => "UnlockStoreButtonEvent";
        public string LockStoreButtonEvent => "LockStoreButtonEvent";

        /// <summary>
        /// Holds exactly one config, which covers both reel modes.
        /// </summary>
        public IFakeReelsConfig[] FakeReelsConfigs { get; }

        /// <inheritdoc/>
        public string FirstTimeSlotEnteringTutorialName { get; }

        /// <inheritdoc/>
        public string TooltipTutorialInfo { get; }
        public string TooltipTutorialId { get; }
        public string OpenTooltipEvent { get; }
        public string CloseTooltipEvent { get; }

        /// <summary>
        /// Expression-bodied, so the same currency value is returned on every read.
        /// </summary>
        public CurrencyId CurrencyId => CurrencyId.ChipsMaas;

        /// <inheritdoc/>
        public GroupsIconComparerInfo[] IconComparerInfos { get; }
    }
}

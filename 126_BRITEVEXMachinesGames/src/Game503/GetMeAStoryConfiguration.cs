/*
 * Builds one fixed configuration for a five-field slot game, with every value set once in the
 * constructor and exposed through getter-only properties. The three grid constants (reels, rows,
 * lines) feed the slot parameters, the field geometry and the reel-to-substrate mapping, so
 * changing one reshapes all of them together. Several tables describe the same icons twice, such
 * as the replace maps and the ids offset by 100, and must stay consistent with each other. Later
 * assignments read properties set earlier, so the order of the constructor's statements matters.
 */
namespace BRITEVEX.Machines.Games.Game503
{
    using System.Collections.Generic;
    using System.Linq;
    using Machines.Slots.Components.Infra.ReelsEngine;
    using Machines.Slots.Games.Common.Anticipation.Logic;
    using Machines.Slots.Games.Common.IconComparers;
    using Machines.Slots.Components.FakeReels.Config;
    using Machines.Slots.Components.FakeReels.Config.ReelsConfig;
    using Machines.Slots.Components.FakeReels.Config.RulesConfig;
    using Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
    using Machines.Slots.Components.FakeReels.Models;
    using Machines.Slots.Components.FakeReels.Models.Builders;
    using Machines.Slots.Components.FakeReels.RulesChain.Builders;
    using Machines.Slots.Components.MultiEngine;
    using Machines.Slots.Info;
    using Machines.Utils;
    using Monosyne;
    using global::ReelsEngine;
    using Slot;
    using Slot.Icons;

    /// <summary>
    /// Every member is a getter-only property assigned in the constructor, so the configuration
    /// cannot be changed after construction, although the arrays and dictionaries it exposes are
    /// shared instances whose contents can still be altered by any reader.
    /// </summary>
    internal class GetMeAStoryConfiguration : ISlotComponents503Configuration
    {
        private const int LinesCount = 50;
        private const int SlotReelsCount = 5;
        private const int SlotRowsCount = 3;
        /// <summary>
        /// Static so the field initializer can hand it to SlotParams and the icon comparers before
        /// the constructor body runs.
        /// </summary>
        private static readonly int[] ScatterIconsIds = { 1, 17, 101 };

        public GetMeAStoryConfiguration()
        {
            ReelScale = 0.51f;

            GameFieldsNumber = 5;
            IconsNumber = 159;

            BoosterProgressId = 4;

            WildAddedBoosterId = 1;
            SymbolsTurnWildBoosterId = 2;
            PaytableIncreasedBoosterId = 3;
            WildMultipliersBoosterId = 4;

            // Built from the four booster id properties above; if it were moved before them, the
            // getter-only properties would still hold their default 0 and the array would be all
            // zeros.
            BoostersIds = new[] { WildAddedBoosterId, SymbolsTurnWildBoosterId, PaytableIncreasedBoosterId, WildMultipliersBoosterId };

            MovingIconTriggerId = 0;

            // Must be set before SlotParams and IconComparerInfos below, which both read it.
            WildIconsIds = new[] { 2 };

            // One entry per field, matching GameFieldsNumber, GameFieldsGeometry and ReelMapping;
            // all four must change together.
            GameFields = new[] { 0, 1, 2, 3, 4 };

            CommonIcons = new[] { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 };

            FlyIcons = new[] { 2, 19, 20, 21, 102, 119, 120, 121 };

            AdditionalFlyIcons = new[] { 37, 38, 39, 40, 41, 42, 43, 49, LinesCount, 51, 52, 53, 137, 138, 139, 140, 141, 142, 143, 149, 150, 151, 152, 153 };

            AlternativeSoundIcons = new[] { 38, 39, 40, 41, 42, 43, 138, 139, 140, 141, 142, 143 };

            // Holds the same keys, -1 and 0, as FreeSpinModeToBackgroundMapping.
            FlyFreeSpinModes = new[] { -1, 0 };

            ResponseReplacementSource = new[] { 8, 9, 10, 11, 12 };

            SlotParams = new SlotParams(SlotRowsCount, SlotReelsCount, WildIconsIds, ScatterIconsIds);

            // Keys 3 and 44 share one inner map, and keys 103 and 144 share another.
            // ReplaceRuleSet plus ReplaceMapSet restate exactly this table grouped by symbol type,
            // so an edit here needs the same edit there.
            IconReplaceMap = new Dictionary<int, Dictionary<int, int>>
            {
                {3, new Dictionary<int, int>{ {1, 60}, {2, 62}, {3, 61}} },
                {44, new Dictionary<int, int>{ {1, 60}, {2, 62}, {3, 61}} },
                {103, new Dictionary<int, int>{ {1, 114}, {2, 116}, {3, 115}} },
                {144, new Dictionary<int, int>{ {1, 114}, {2, 116}, {3, 115}} }
            };

            // An array of pairs rather than a dictionary, so it keeps the written order and would
            // accept a repeated icon id. Icons 3 to 7 share the value 4 and icons 8 to 13 share
            // 10.
            IconSoundMapping = new[]
            {
                new KeyValuePair<int, int>(3, 4),
                new KeyValuePair<int, int>(4, 4),
                new KeyValuePair<int, int>(5, 4),
                new KeyValuePair<int, int>(6, 4),
                new KeyValuePair<int, int>(7, 4),
                new KeyValuePair<int, int>(8, 10),
                new KeyValuePair<int, int>(9, 10),
                new KeyValuePair<int, int>(10, 10),
                new KeyValuePair<int, int>(11, 10),
                new KeyValuePair<int, int>(12, 10),
                new KeyValuePair<int, int>(13, 10),
                new KeyValuePair<int, int>(17, 1),
                new KeyValuePair<int, int>(101, 1),
                new KeyValuePair<int, int>(103, 4)
            };

            // Pairs each Symbol2 replacement target with the Symbol1 target under the same inner
            // key of the replace maps. For example, key 2 gives 116 and 62, which matches the pair
            // 116 to 62 here.
            IconMapping = new[]
            {
                new KeyValuePair<int, int>(114, 60),
                new KeyValuePair<int, int>(115, 61),
                new KeyValuePair<int, int>(116, 62)
            };

            // Both groups are compared with the same CompareIconsYandX method. The groups come
            // from the scatter ids and WildIconsIds, so edits to those arrays also change these
            // groups.
            IconComparerInfos = new[]
            {
                new GroupsIconComparerInfo(ScatterIconsIds, SimpleIconComparer.CompareIconsYandX),
                new GroupsIconComparerInfo(WildIconsIds, SimpleIconComparer.CompareIconsYandX),
            };

            AnticipationConfigs = new[]
            {
                new AnticipationBaseTypeConfig
                {
                    // Repeats ScatterIconsIds by value instead of reusing it, so the two lists
                    // must be edited together.
                    TargetIconIds = new List<int> { 1, 17, 101 },
                    PossibleIconsAmountPerReels = new List<int> { 1, 1, 1, 1, 1 },
                    GameFieldId = 0,
                    IconsNumForWin = 3,
                    IconsMinNumForAnticipation = 1,
                    AnticipatorId = 0,
                    Priority = 0,
                }
            };

            // Five fields, each SlotReelsCount reels wide. This must agree with GameFieldsNumber.
            GameFieldsGeometry = new List<GameFieldGeometryModel>
            {
                new GameFieldGeometryModel { GameFieldIndex = 0, ReelsAmount = SlotReelsCount },
                new GameFieldGeometryModel { GameFieldIndex = 1, ReelsAmount = SlotReelsCount },
                new GameFieldGeometryModel { GameFieldIndex = 2, ReelsAmount = SlotReelsCount },
                new GameFieldGeometryModel { GameFieldIndex = 3, ReelsAmount = SlotReelsCount },
                new GameFieldGeometryModel { GameFieldIndex = 4, ReelsAmount = SlotReelsCount },
            };

            // The substrate is twice the size of one field in each direction, 10 by 6, giving four
            // 5 by 3 quadrants.
            var substrate = new Size(SlotReelsCount * 2, SlotRowsCount * 2);
            // Fields 0 and 1 both sit at the top-left quadrant with first argument 1. Field 2
            // takes the top-right at 51, field 3 the bottom-left at 101 and field 4 the
            // bottom-right at 151. Each step adds LinesCount, so the four ranges of 50 cover 1 to
            // 200 without overlap.
            ReelMapping = new[]
            {
                new MultiEngineReelMapping(new Rectangle(0, 0, SlotReelsCount, SlotRowsCount), substrate, new WinLinesMapping(1, LinesCount)),
                new MultiEngineReelMapping(new Rectangle(0, 0, SlotReelsCount, SlotRowsCount), substrate, new WinLinesMapping(1, LinesCount)),
                new MultiEngineReelMapping(new Rectangle(SlotReelsCount, 0, SlotReelsCount, SlotRowsCount), substrate, new WinLinesMapping(51, LinesCount)),
                new MultiEngineReelMapping(new Rectangle(0, SlotRowsCount, SlotReelsCount, SlotRowsCount), substrate, new WinLinesMapping(101, LinesCount)),
                new MultiEngineReelMapping(new Rectangle(SlotReelsCount, SlotRowsCount, SlotReelsCount, SlotRowsCount), substrate, new WinLinesMapping(151, LinesCount))
            };

            // Four jackpot ids, one for each indicator name on the next line, pairing by position.
            JackpotIds = new[] { 0, 1, 2, 3 };

            IndicatorsName = new[] { "txt_jackpot_0", "txt_jackpot_1", "txt_jackpot_2", "txt_jackpot_3" };

            // Both free spin modes resolve to the same background key "1".
            FreeSpinModeToBackgroundMapping = new Dictionary<int, string>
            {
                { -1, "1" },
                { 0, "1" }
            };

            SpecialPathToStartFreeSpinsPopup = "slot/popups/freespins/major_start.object";
            SpecialPathToEndFreeSpinsPopup = "slot/popups/freespins/major_finish.object";

            ReplaceIconFeatureType = "PRINCESS_ICON";

            MiniGameId = 0;

            BoosterControlId = "booster";

            // A composite format string: for example, string.Format with a value of 3 gives "x3".
            MultiplierPattern = "x{0}";

            HolderFeatureStickyIconId = "holder_feature_sticky";
            HolderFeatureRoamingWildId = "holder_feature_roaming";

            StickyWildPath = "slot/popups/StickyWild/scene.object";

            PathToStartBoosterPopup = "slot/popups/boosters/booster_start.object";
            PathToIntroAnimation = "slot/popups/extraWildTransition/scene.object";

            // Ids 102 and 119 to 136 repeat ids 2 and 19 to 36 plus 100, with identical values;
            // for instance, 20 and 120 both give 3. Edits to one half belong in the other half
            // too.
            MultiplierMap = new Dictionary<int, int>
            {
                { 2, 1 },
                { 19, 2 },
                { 20, 3 },
                { 21, 4 },
                { 22, 5 },
                { 23, 1 },
                { 24, 2 },
                { 25, 3 },
                { 26, 4 },
                { 27, 5 },
                { 28, 6 },
                { 29, 8 },
                { 30, 9 },
                { 31, 10 },
                { 32, 12 },
                { 33, 15 },
                { 34, 16 },
                { 35, 20 },
                { 36, 25 },
                { 102, 1 },
                { 119, 2 },
                { 120, 3 },
                { 121, 4 },
                { 122, 5 },
                { 123, 1 },
                { 124, 2 },
                { 125, 3 },
                { 126, 4 },
                { 127, 5 },
                { 128, 6 },
                { 129, 8 },
                { 130, 9 },
                { 131, 10 },
                { 132, 12 },
                { 133, 15 },
                { 134, 16 },
                { 135, 20 },
                { 136, 25 }
            };

            // Read by the fake reel rules provider below, so it must be assigned before
            // FakeReelsConfig.
            ReplaceRuleSet = new Dictionary<SymbolTypes, int[]>
            {
                { SymbolTypes.Symbol1, new[] { 3, 44 } },
                { SymbolTypes.Symbol2, new[] { 103, 144 } }
            };

            // Holds the same inner maps as IconReplaceMap for icons 3 and 103, keyed by symbol
            // type instead of icon id.
            ReplaceMapSet = new Dictionary<SymbolTypes, Dictionary<int, int>>
            {
                {SymbolTypes.Symbol1, new Dictionary<int, int>{ {1, 60}, {2, 62}, {3, 61}} },
                {SymbolTypes.Symbol2, new Dictionary<int, int>{ {1, 114}, {2, 116}, {3, 115}} }
            };

            // Creates GameFieldsNumber configurations, each with its own fresh provider and
            // builder instances. Only index 0 selects its mode through the empty modifier plus the
            // booster spin modifier; fields 1 to 4 select by free spin mode id. It reads
            // ReplaceIconFeatureType, ReplaceRuleSet and ReplaceMapSet, so it has to stay the last
            // assignment.
            FakeReelsConfig = EnumerableHelper.CreateListOf(index => new FakeReelsConfig(
                reelsConfigProvider: new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                iconRulesConfigProvider: new GetMeAStoryRulesConfigProvider(ReplaceIconFeatureType, ReplaceRuleSet, ReplaceMapSet),
                fakeReelSetBuilder: new DefaultReelSetBuilder(),
                rulesChainBuilder: new DefaultRulesChainBuilder(),
                reelsMode: ReelsModeType.VerticalReels,
                iconEnumeratorProvider: new SymbolIconEnumeratorProvider(),
                fakeReelModeTypeSelector: index == 0 ? new FakeReelModeTypeSelector(FakeReelModeTypeSelector.EmptyModifier, GetMeAStoryBoosterFakeReelsProvider.BoosterSpinModifier) :
                    new FakeReelModeTypeSelector(FakeReelModeTypeSelector.ByFreeSpinModeId, FakeReelModeTypeSelector.EmptyModifier)), GameFieldsNumber).ToArray();
        }

        #region Instance properties

        /// <summary>
        /// Set only in the constructor; none of the properties below has a setter.
        /// </summary>
        public float ReelScale { get; }

        public int GameFieldsNumber { get; }

        public int IconsNumber { get; }

        public int BoosterProgressId { get; }

        public int WildAddedBoosterId { get; }

        public int SymbolsTurnWildBoosterId { get; }

        public int PaytableIncreasedBoosterId { get; }

        public int WildMultipliersBoosterId { get; }

        public int[] WildIconsIds { get; }

        public int[] GameFields { get; }

        public int[] CommonIcons { get; }

        public int[] BoostersIds { get; }

        public int MovingIconTriggerId { get; }

        public int[] FlyIcons { get; }

        public int[] AdditionalFlyIcons { get; }

        public int[] AlternativeSoundIcons { get; }

        public int[] FlyFreeSpinModes { get; }

        public int[] ResponseReplacementSource { get; }

        public SlotParams SlotParams { get; }

        public KeyValuePair<int, int>[] IconSoundMapping { get; }

        public KeyValuePair<int, int>[] IconMapping { get; }

        public GroupsIconComparerInfo[] IconComparerInfos { get; }

        public IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; }

        /// <summary>
        /// The list instance itself is exposed, so adding to or removing from it changes the
        /// geometry seen by every reader of this configuration.
        /// </summary>
        public List<GameFieldGeometryModel> GameFieldsGeometry { get; }

        public MultiEngineReelMapping[] ReelMapping { get; }

        public Dictionary<int, Dictionary<int, int>> IconReplaceMap { get; }

        public int[] JackpotIds { get; }

        public string[] IndicatorsName { get; }

        public Dictionary<int, string> FreeSpinModeToBackgroundMapping { get; }

        public string SpecialPathToStartFreeSpinsPopup { get; }
        public string SpecialPathToEndFreeSpinsPopup { get; }

        public string ReplaceIconFeatureType { get; }

        public int MiniGameId { get; }

        public string BoosterControlId { get; }
        public string MultiplierPattern { get; }

        public string HolderFeatureStickyIconId { get; }
        public string HolderFeatureRoamingWildId { get; }
        public string StickyWildPath { get; }
        public string PathToStartBoosterPopup { get; }
        public string PathToIntroAnimation { get; }
        public Dictionary<int, int> MultiplierMap { get; }
        /// <summary>
        /// One entry per game field, in field index order, as produced by the factory in the
        /// constructor.
        /// </summary>
        public IFakeReelsConfig[] FakeReelsConfig { get; }
        public Dictionary<SymbolTypes, int[]> ReplaceRuleSet { get; }
        public Dictionary<SymbolTypes, Dictionary<int, int>> ReplaceMapSet { get; }

        #endregion
    }
}

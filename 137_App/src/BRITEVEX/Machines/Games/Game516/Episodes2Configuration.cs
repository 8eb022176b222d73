// Written from the program's callers: BRITEVEX.Machines.Games.Game516.Episodes2Configuration, the configuration the machine
// table hands to machine 516's component set (ISlotComponents516Configuration). The machine's own values are not in the tree and
// no caller shows them: each member keeps its type's default.
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconUpgradeReplace;
using BRITEVEX.Machines.Slots.Info;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game516
{
    /// <summary>
    /// No constructor is declared and every auto-property is get-only with no initializer, so no
    /// instance can carry other values. Each read returns the same value, and no caller can change
    /// it through this type.
    /// </summary>
    public class Episodes2Configuration : ISlotComponents516Configuration
    {
        /// <summary>
        /// ReelScale reads 0f, and the int members in this class read 0. A count such as
        /// GameFieldsNumber, IconsNumber or ReelEngineCount therefore reports none.
        /// </summary>
        public float ReelScale { get; }
        public int GameFieldsNumber { get; }
        public int IconsNumber { get; }
        public string LogoId { get; }
        public int BoosterProgressId { get; }
        public int WildAddedBoosterId { get; }
        /// <summary>
        /// Every array member reads null, not empty. A consumer must check for null before it takes
        /// Length or enumerates.
        /// </summary>
        public int[] WildIconsIds { get; }
        public int[] GameFields { get; }
        public int[] CommonIcons { get; }
        public int[] BoostersIds { get; }
        public int[] FlyIcons { get; }
        public int[] ResponseReplacementSource { get; }
        /// <summary>
        /// The KeyValuePair arrays are null as well, so there are no pairs to walk.
        /// </summary>
        public KeyValuePair<int, int>[] IconSoundMapping { get; }
        public KeyValuePair<int, int>[] IconMapping { get; }
        public GroupsIconComparerInfo[] IconComparerInfos { get; }
        /// <summary>
        /// The dictionaries, nested ones included, are null. Calling TryGetValue, ContainsKey or an
        /// indexer on them needs a null check first.
        /// </summary>
        public Dictionary<int, Dictionary<int, int>> IconReplaceMap { get; }
        /// <summary>
        /// The read-only list and the List of geometry models below are null too.
        /// </summary>
        public IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; }
        public List<GameFieldGeometryModel> GameFieldsGeometry { get; }
        public MultiEngineReelMapping[] ReelMapping { get; }
        public int[] JackpotIds { get; }
        public string[] IndicatorsName { get; }
        public int[] FreeSpinModesForLogoChange { get; }
        /// <summary>
        /// The string members read null, not an empty string, so string.IsNullOrEmpty is true for
        /// each of them.
        /// </summary>
        public string ReplaceIconFeatureType { get; }
        public int MiniGameId { get; }
        public string MultiplierPattern { get; }
        public string PathToStartBoosterPopup { get; }
        public string PathToIntroAnimation { get; }
        public Dictionary<int, int> MultiplierMap { get; }
        public Dictionary<SymbolTypes, int[]> ReplaceRuleSet { get; }
        public Dictionary<SymbolTypes, Dictionary<int, int>> ReplaceMapSet { get; }
        public int[] TallScatterIconIndexes { get; }
        public int TallWildIconIndex { get; }
        public int[] TallIcons { get; }
        public WinLinesMapping[] WinLinesMapping { get; }
        public Dictionary<int, int> ReplaceXInRowIconMapping { get; }
        public SlotParams SlotParams { get; }
        public IFakeReelsConfig[] FakeReelsConfig { get; }
        public Dictionary<int, int> TallIconsMapping { get; }
        public Dictionary<int, int> SmallIconsMapping { get; }
        public int ReelEngineCount { get; }
        public string AvgBetIndicationNodeId { get; }
        public string AverageBetMessageType { get; }
        public int MysteryRegularIconId { get; }
        /// <summary>
        /// The three mystery replacement probability arrays are null, so they hold no destinations
        /// at all.
        /// </summary>
        public DestinationWithProbability[] MysterySymbolsReplaceBaseProbabilities { get; }
        public DestinationWithProbability[] MysterySymbolsReplaceFsProbabilities { get; }
        public DestinationWithProbability[] MysterySymbolsReplaceFsWheelBonusProbabilities { get; }
        public int MysteryFsIconId { get; }
        public int MysteryFsAfterWheelBonusIconId { get; }
        public int[] ReplacingTallIconsSource { get; }
        public int WatermarksIconsOffset { get; }
        public int DefaultEngine { get; }
        public int[] WildIconsWithMultipliers { get; }
        public string FsCounterHolderId { get; }
        public string RegularPopupTxtPattern { get; }
        public string FreeSpinsRetriggerPopupPath { get; }
        public string FreeSpinsSuperRetriggerPopupPath { get; }
        public string SuperPopupTxtPatternOneMultiplier { get; }
        public int RegularModeNormalFreeSpinModeId { get; }
        public string StartFreeSpinsWithoutBonusPopupPath { get; }
        public string StartSuperFreeSpinsPopupPath { get; }
        public string SuperPopupTxtPattern { get; }
        public string HighLifeFSBonusWithMultipliersEvent { get; }
        public string FreeSpinsWinPopupPath { get; }
        public string FreeSpinsWinBonusWheelPopupPath { get; }
        public int[] ScatterIcons { get; }
        public int[] TallWildIcons { get; }
        public int[] LowWildIcons { get; }
        public int[] WheelBonusFsModes { get; }
        public int WildMultipliersBoosterId { get; }
        public string FsCounterHolderTextId { get; }
        public string BonusGameFSChoosePopupAnimationChannelId { get; }
        public string ShowFsCounterEventId { get; }
        public string FsCounterPath { get; }
        /// <summary>
        /// AvgBetRoundingValue reads 0 like every other int member here. That includes the id
        /// members such as MiniGameId, DefaultEngine and TallWildIconIndex.
        /// </summary>
        public int AvgBetRoundingValue { get; }
    }
}

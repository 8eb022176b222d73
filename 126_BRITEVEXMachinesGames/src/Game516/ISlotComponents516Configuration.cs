/*
 * Read-only configuration contract for slot game 516; all members are getters. It supplies reel
 * scale and field counts, logo and booster ids, icon groups, replacement rule sets and maps, tall
 * and small icon mappings, win lines and fake-reel settings. It also carries mystery replacement
 * probabilities, wild and scatter groups, free-spins popup paths and text patterns, counter ids
 * and average-bet settings. Values come only from the implementing class.
 */
using BRITEVEX.Machines.Slots.Games.Common.IconUpgradeReplace;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game516
{
    public interface ISlotComponents516Configuration
    {
        #region Slot params

        float ReelScale { get; }

        /// <summary>
        /// Count of game fields
        /// </summary>
        int GameFieldsNumber { get; }

        /// <summary>
        /// Count of icons in game field
        /// </summary>
        int IconsNumber { get; }

        string LogoId { get; }

        int BoosterProgressId { get; }

        /// <summary>
        /// Wild added icon Id
        /// </summary>
        int WildAddedBoosterId { get; }

        int[] WildIconsIds { get; }

        int[] GameFields { get; }

        int[] CommonIcons { get; }

        int[] BoostersIds { get; }

        int[] FlyIcons { get; }

        int[] ResponseReplacementSource { get; }

        /// <summary>
        /// Pair arrays keep order and permit duplicate keys, unlike the dictionary members.
        /// </summary>
        KeyValuePair<int, int>[] IconSoundMapping { get; }

        KeyValuePair<int, int>[] IconMapping { get; }

        GroupsIconComparerInfo[] IconComparerInfos { get; }

        /// <summary>
        /// Two-level int map: an outer key selects an inner int-to-int map.
        /// </summary>
        Dictionary<int, Dictionary<int, int>> IconReplaceMap { get; }

        IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; }
        List<GameFieldGeometryModel> GameFieldsGeometry { get; }

        MultiEngineReelMapping[] ReelMapping { get; }
        int[] JackpotIds { get; }
        string[] IndicatorsName { get; }
        int[] FreeSpinModesForLogoChange { get; }
        
        string ReplaceIconFeatureType { get; }

        int MiniGameId { get; }

        string MultiplierPattern { get; }

        string PathToStartBoosterPopup { get; }

        string PathToIntroAnimation { get; }

        Dictionary<int, int> MultiplierMap { get; }

        /// <summary>
        /// Keyed by SymbolTypes: the rule set gives an int array per type, and the map set gives an
        /// int-to-int map per type.
        /// </summary>
        Dictionary<SymbolTypes, int[]> ReplaceRuleSet { get; }

        Dictionary<SymbolTypes, Dictionary<int, int>> ReplaceMapSet { get; }

        /// <summary>
        /// Tall scatter indexes are an array, while the tall wild index is a single int.
        /// </summary>
        int[] TallScatterIconIndexes { get; }

        int TallWildIconIndex { get; }

        int[] TallIcons { get; }

        WinLinesMapping[] WinLinesMapping { get; }

        Dictionary<int, int> ReplaceXInRowIconMapping { get; }

        SlotParams SlotParams { get; }

        IFakeReelsConfig[] FakeReelsConfig { get; }

        /// <summary>
        /// Paired mappings for tall and small icons, each from int to int.
        /// </summary>
        Dictionary<int, int> TallIconsMapping { get; }
        Dictionary<int, int> SmallIconsMapping { get; }

        int ReelEngineCount { get; }

        string AvgBetIndicationNodeId { get; }
        
        string AverageBetMessageType { get; }
        
        #endregion

        /// <summary>
        /// Id of regular mystery icon
        /// </summary>
        int MysteryRegularIconId { get; }

        /// <summary>
        /// Three probability tables for mystery replacement, split by name into base game, free
        /// spins, and free spins after the wheel bonus; each entry is a DestinationWithProbability.
        /// </summary>
        DestinationWithProbability[] MysterySymbolsReplaceBaseProbabilities { get; }

        DestinationWithProbability[] MysterySymbolsReplaceFsProbabilities { get; }

        DestinationWithProbability[] MysterySymbolsReplaceFsWheelBonusProbabilities { get; }

        /// <summary>
        /// Id of FS mystery icon
        /// </summary>
        int MysteryFsIconId { get; }

        /// <summary>
        /// Id of FS mystery icon after wheel bonus
        /// </summary>
        int MysteryFsAfterWheelBonusIconId { get; }

        /// <summary>
        /// IDs for icons that are used as source in replacement animation
        /// </summary>
        int[] ReplacingTallIconsSource { get; }

        int WatermarksIconsOffset { get; }

        int DefaultEngine { get; }

        int[] WildIconsWithMultipliers { get; }

        string FsCounterHolderId { get; }

        string RegularPopupTxtPattern { get; }

        string FreeSpinsRetriggerPopupPath { get; }

        string FreeSpinsSuperRetriggerPopupPath { get; }

        string SuperPopupTxtPatternOneMultiplier { get; }

        int RegularModeNormalFreeSpinModeId { get; }

        string StartFreeSpinsWithoutBonusPopupPath { get; }

        string StartSuperFreeSpinsPopupPath { get; }

        string SuperPopupTxtPattern { get; }

        string HighLifeFSBonusWithMultipliersEvent { get; }

        string FreeSpinsWinPopupPath { get; }

        string FreeSpinsWinBonusWheelPopupPath { get; }
        /// <summary>
        /// Scatter, tall wild and low wild icon groups are separate int arrays.
        /// </summary>
        int[] ScatterIcons { get; }

        int[] TallWildIcons { get; }

        int[] LowWildIcons { get; }

        int[] WheelBonusFsModes { get; }

        int WildMultipliersBoosterId { get; }

        string FsCounterHolderTextId { get; }

        string BonusGameFSChoosePopupAnimationChannelId { get; }

        string ShowFsCounterEventId { get; }

        string FsCounterPath { get; }

        int AvgBetRoundingValue { get; }
    }
}

/*
 * Read-only configuration contract for slot game 503: every member is a getter, so consumers only
 * read values that the implementation supplies. It gathers reel scale, field and icon counts,
 * booster ids, icon groupings, replacement and multiplier maps, anticipation and fake-reel
 * settings, and popup or animation resource paths. It imposes no call order. Values are typed as
 * plain arrays, lists, key-value arrays and dictionaries, so their contents and mutability depend
 * on the implementation.
 */
using System.Collections.Generic;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game503
{
    public interface ISlotComponents503Configuration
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

        int BoosterProgressId { get; }

        /// <summary>
        /// Wild added icon Id
        /// </summary>
        int WildAddedBoosterId { get; }

        /// <summary>
        /// InvestWild icon id
        /// </summary>
        int SymbolsTurnWildBoosterId { get; }

        /// <summary>
        /// Paytable increased icon id
        /// </summary>
        int PaytableIncreasedBoosterId { get; }

        /// <summary>
        /// FreezedWild Icon Id
        /// </summary>
        int WildMultipliersBoosterId { get; }

        int[] WildIconsIds { get; }

        int[] GameFields { get; }

        int[] CommonIcons { get; }

        int[] BoostersIds { get; }

        /// <summary>
        /// The icon ID from which to trigger the moving icon animation
        /// </summary>
        int MovingIconTriggerId { get; }

        int[] FlyIcons { get; }

        int[] AdditionalFlyIcons { get; }

        int[] AlternativeSoundIcons { get; }

        int[] FlyFreeSpinModes { get; }

        int[] ResponseReplacementSource { get; }

        SlotParams SlotParams { get; }

        /// <summary>
        /// Pair arrays rather than dictionaries, so one key may appear more than once and the order
        /// of entries is kept.
        /// </summary>
        KeyValuePair<int, int>[] IconSoundMapping { get; }

        KeyValuePair<int, int>[] IconMapping { get; }

        GroupsIconComparerInfo[] IconComparerInfos { get; }

        /// <summary>
        /// Nested map: a lookup needs an outer int key, then an inner int key, to reach the int
        /// value.
        /// </summary>
        Dictionary<int, Dictionary<int, int>> IconReplaceMap { get; }

        IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; }
        List<GameFieldGeometryModel> GameFieldsGeometry { get; }

        MultiEngineReelMapping[] ReelMapping { get; }
        int[] JackpotIds { get; }
        string[] IndicatorsName { get; }
        Dictionary<int, string> FreeSpinModeToBackgroundMapping { get; }
        string SpecialPathToStartFreeSpinsPopup { get; }
        string SpecialPathToEndFreeSpinsPopup { get; }
        string ReplaceIconFeatureType { get; }
        int MiniGameId { get; }
        string BoosterControlId { get; }
        string MultiplierPattern { get; }
        string HolderFeatureStickyIconId { get; }
        string HolderFeatureRoamingWildId { get; }
        string StickyWildPath { get; }
        string PathToStartBoosterPopup { get; }
        string PathToIntroAnimation { get; }
        Dictionary<int, int> MultiplierMap { get; }
        IFakeReelsConfig[] FakeReelsConfig { get; }
        /// <summary>
        /// Both rule sets are keyed by SymbolTypes; the first gives an int array per type, the
        /// second a nested int-to-int map per type.
        /// </summary>
        Dictionary<SymbolTypes, int[]> ReplaceRuleSet { get; }
        Dictionary<SymbolTypes, Dictionary<int, int>> ReplaceMapSet { get; }

        #endregion
    }
}

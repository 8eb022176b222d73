// Stand-in written from the program's callers: machine 447's constants class (BRITEVEX.Machines.Games.Game447.RapidChiliConstants) is not
// in the tree; one class (stubgen had made two, in the namespaces of two of its callers' using lines), its members typed from their
// callers, values not shown by them. Its fake-reels configuration is set on a component that does not show the type yet.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game447
{
    /// <summary>
    /// Keeps process-wide values in static auto-properties. Each has a public getter and setter and
    /// no initializer, so every reference-typed member reads null and every int member reads 0
    /// until some code assigns it. Any assignment replaces the value for every reader at once.
    /// </summary>
    public static class RapidChiliConstants
    {
        public static int AmountReelsOnGameField { get; set; }
        /// <summary>
        /// Typed as IReadOnlyList, unlike the List just below it, so readers through this property
        /// get no Add or Remove. The list underneath can still change through any other reference
        /// to it.
        /// </summary>
        public static IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; set; }
        public static List<GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static string BonusGameFeatureIdentifier { get; set; }
        public static int EnginesCount { get; set; }
        public static int[] FakeIconsIds { get; set; }
        /// <summary>
        /// Typed dynamic, so member access on it is bound only at run time. A wrong member name
        /// compiles and fails only when that line runs, and reading a member while the property is
        /// still null throws.
        /// </summary>
        public static dynamic FakeReelsConfig { get; set; }
        /// <summary>
        /// An array of key-value pairs rather than a dictionary, so one key may appear more than
        /// once and finding a key means scanning the array in its stored order; the same holds for
        /// IconMapping and WildCounterByFreeSpinMode.
        /// </summary>
        public static KeyValuePair<int, int[]>[] FakeWildReelsMapping { get; set; }
        public static int FirstNumberRapidFireIconId { get; set; }
        public static string FlyChiliSoundId { get; set; }
        public static int[] FlyIconIndexes { get; set; }
        /// <summary>
        /// A Dictionary keyed by int. Its indexer throws KeyNotFoundException for an absent key,
        /// while TryGetValue reports absence without throwing. PickBonusTypeByMachineId and
        /// PersonalJackpotKeysByMachineId behave the same way.
        /// </summary>
        public static Dictionary<int, string> FsBonusTypeByMachineId { get; set; }
        public static int[] FsGameFields { get; set; }
        public static int[] GameFields { get; set; }
        public static GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static KeyValuePair<int, int>[] IconMapping { get; set; }
        public static string[] JackpotAnimIds { get; set; }
        public static string JackpotPanelAnimationFeatureId { get; set; }
        public static string JackpotWinAnimForBonusPattern { get; set; }
        public static string JackpotWinAnimForFreeSpinPattern { get; set; }
        public static string JackpotWinAnimForRegularSpinPattern { get; set; }
        public static string LogoAnimationDown { get; set; }
        public static string LogoAnimationUp { get; set; }
        public static int MinRapidIconCounterForWinAnim { get; set; }
        public static int MinRapidIconCounterForWinAnimVibration { get; set; }
        public static int MysteryIconId { get; set; }
        public static DestinationWithProbability[] MysterySymbolsReplaceBaseProbabilities { get; set; }
        public static DestinationWithProbability[] MysterySymbolsReplaceFsProbabilities { get; set; }
        public static Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; set; }
        public static Dictionary<int, string> PickBonusTypeByMachineId { get; set; }
        public static string RapidFireFeatureHolderBaseGameId { get; set; }
        public static string RapidFireFeatureHolderFreeSpId { get; set; }
        public static string RapidFireFeatureId { get; set; }
        public static int RapidFireIconId { get; set; }
        public static string RapidFireResourcePath { get; set; }
        public static string RapidFireSoundId { get; set; }
        public static string RapidIconPattern { get; set; }
        public static SlotParams SlotParams { get; set; }
        public static string TryRestorePersoalJackpotBonusGame { get; set; }
        public static KeyValuePair<int, string>[] WildCounterByFreeSpinMode { get; set; }
        public static string WildIconAnimSoundId { get; set; }
        public static WinLinesMapping[] WinLinesMapping { get; set; }
    }
}

// Stand-in written from the program's callers (machine 490's components): the machine's constants, which no file holds; in the
// namespace its callers name (BRITEVEX.Machines.Games.Game490.Slot), each typed as its callers read it or hand it on.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game490.Slot
{
    /// <summary>
    /// Every property is a static auto-property with a public setter and no initializer, so each
    /// one reads null until some code assigns it, and one assignment replaces the value for every
    /// reader in the process.
    /// </summary>
    public static class BinGoldFishConstants
    {
        public static IconReplacementBuilderConfiguration[] AfterFeatureChangeIconIds { get; set; }
        public static IconReplacementBuilderConfiguration[] AfterRoamingFeatureReplacementIconIds { get; set; }
        /// <summary>
        /// The read-only list type keeps readers from editing the list, but the public setter still
        /// lets any code swap in a whole new list.
        /// </summary>
        public static IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; set; }
        public static List<GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static IconReplacementBuilderConfiguration[] BeforeFeatureChangeIconIds { get; set; }
        public static int[] DetectIconsIds { get; set; }
        public static int[] ExpandingWilds { get; set; }
        public static int[] HiLowIconIds { get; set; }
        public static GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        /// <summary>
        /// An array of pairs, not a dictionary, so nothing here stops the same key from appearing
        /// twice or finds a key any faster than a scan.
        /// </summary>
        public static KeyValuePair<int, int>[] IconMapping { get; set; }
        public static int[] JackpotIds { get; set; }
        public static string JackpotPath { get; set; }
        public static int[] JackpotsByDiamonds { get; set; }
        public static int[] LowIconIds { get; set; }
        /// <summary>
        /// The dictionary is mutable: a caller that adds or removes entries changes what every
        /// other reader sees.
        /// </summary>
        public static Dictionary<int, int[]> RandomWildReplaceIconsMap { get; set; }
        public static Dictionary<int, int[]> ReplaceIconsMap { get; set; }
        public static int[] ResponseReplacementSource { get; set; }
        public static int[] ResponseReplacementTarget { get; set; }
        public static int[] RoamingFeatureDetectIconsIds { get; set; }
        public static Dictionary<int, int> RoamingWildMultipliersMap { get; set; }
        public static SlotParams SlotParams { get; set; }
        public static KeyValuePair<int, int>[] SoundMapping { get; set; }
        public static WinLinesMapping[] WinLinesMapping { get; set; }
    }
}

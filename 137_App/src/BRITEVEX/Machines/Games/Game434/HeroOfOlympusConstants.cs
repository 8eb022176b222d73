// Written from the program's callers: BRITEVEX.Machines.Games.Game434.HeroOfOlympusConstants (machine 434's constants) is used here but not held by this program; values only where the callers show them.

namespace BRITEVEX.Machines.Games.Game434
{
    public partial class HeroOfOlympusConstants
    {
        /// <summary>
        /// Static with a public setter, so every reader shares one value; nothing here assigns it,
        /// so it stays null until some caller sets it.
        /// </summary>
        public static dynamic AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static dynamic BgElementsStateNames { get; set; }
        /// <summary>
        /// This array, like the int arrays and lists in this class, starts as null, so indexing or
        /// enumerating it before assignment throws NullReferenceException.
        /// </summary>
        public static global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.IFakeReelsConfig[] FakeReelsConfig { get; set; }
        /// <summary>
        /// Typed dynamic, so member access on this value is bound at run time, and a misspelled
        /// member fails only when that line runs, not at compile time.
        /// </summary>
        public static dynamic FieldSize { get; set; }
        public static int[] FlyCoinsIconIds { get; set; }
        public static dynamic HeroIcons { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static int[] MedalsIds { get; set; }
        public static dynamic MonstersIcons { get; set; }
        public static dynamic ProgressiveIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelMapping[] ReelMapping { get; set; }
        public static dynamic ResetProgressiveIdsForMultiplier { get; set; }
    }
}

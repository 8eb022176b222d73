// Stand-in written from the program's callers: BRITEVEX.Machines.AnticipationContinious.SixTigersConstants is used here but not held by this program.

namespace BRITEVEX.Machines.AnticipationContinious
{
    public partial class SixTigersConstants
    {
        /// <summary>
        /// Each member here is a static property with a public setter and no initializer. So each
        /// is null until some code assigns it, and one assignment is seen by every reader. Members
        /// typed dynamic are bound at run time, so a wrong member name on them fails only when that
        /// line runs.
        /// </summary>
        public static dynamic AnticipationConfigs { get; set; }
        /// <summary>
        /// Stays null until set, like its siblings.
        /// </summary>
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static dynamic FakeReelsConfig { get; set; }
        public static dynamic FreeSpinIconMapping { get; set; }
        /// <summary>
        /// If this is still null when handed to SixTigersFilteredSwitcher, that is tolerated: the
        /// switcher turns a null array into an empty one and then hides no positions.
        /// </summary>
        public static int[] HiddenIconPositions { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic JackpotIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.JackpotUnlocker.JackpotUnlockerComponentConfiguration JackpotUnlockerComponentConfiguration { get; set; }
        public static global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders.IconReplacementBuilderConfiguration> ReplaceIconsConfiguration { get; set; }
    }
}

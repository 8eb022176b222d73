// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents.RiseOfTheTigerConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents
{
    public partial class RiseOfTheTigerConstants
    {
        /// <summary>
        /// Every property here is static with a public setter, so all callers share one value that
        /// any code can replace, and each starts null until it is assigned. This one, IconMapping
        /// and JackpotIds are dynamic, so their members bind at run time, and a wrong member name
        /// fails only when that code runs.
        /// </summary>
        public static dynamic AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic IconMapping { get; set; }
        public static dynamic JackpotIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.JackpotUnlocker.JackpotUnlockerComponentConfiguration JackpotUnlockerComponentConfiguration { get; set; }
        public static int[] MedalsIds { get; set; }
    }
}

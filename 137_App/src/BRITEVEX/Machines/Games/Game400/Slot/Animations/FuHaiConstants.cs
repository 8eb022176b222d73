// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game400.Slot.Animations.FuHaiConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game400.Slot.Animations
{
    public partial class FuHaiConstants
    {
        /// <summary>
        /// These are static settable properties shared by every user of the class. Nothing here
        /// assigns them, so each keeps its type's default (null) until a caller sets it, and a
        /// later assignment replaces the value for all readers.
        /// </summary>
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] AnimIconComparerInfos { get; set; }
        /// <summary>
        /// It is typed dynamic, so member access on it is resolved at run time, and a value of the
        /// wrong shape fails only when it is read.
        /// </summary>
        public static dynamic CollectionIconConfig { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        /// <summary>
        /// A KeyValuePair array instead of a dictionary keeps the pairs' order and allows the same
        /// key more than once.
        /// </summary>
        public static global::System.Collections.Generic.KeyValuePair<int, int>[] IconMapping { get; set; }
        public static dynamic JackpotIds { get; set; }
        public static int[] MysteryTriggerFeatureIds { get; set; }
        public static int[] NudgingTriggerFeatureIds { get; set; }
        public static dynamic NudgingWildIcons { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, int> ReplaceIcons { get; set; }
        public static dynamic ReplacingIconsSource { get; set; }
        public static global::System.Collections.Generic.KeyValuePair<int, int>[] SoundMapping { get; set; }
        public static dynamic YinYangJackpotId { get; set; }
    }
}

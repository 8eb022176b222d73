// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.OpenSesameConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class OpenSesameConstants
    {
        /// <summary>
        /// Holds settings as static properties with public setters, shared by every reader and
        /// replaceable at any time; each starts null until set. The dynamic ones bind only at run
        /// time, so a misspelled member fails while running, not when compiling.
        /// </summary>
        public static dynamic AnticipationConfigs { get; set; }
        /// <summary>
        /// The typed list and the arrays below are checked when compiling, unlike the dynamic
        /// settings.
        /// </summary>
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static dynamic FakeReelsConfig { get; set; }
        public static dynamic FsGameFields { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic IconMapping { get; set; }
        public static dynamic IconSoundMapping { get; set; }
        public static dynamic PersonalJackpotKeysByMachineId { get; set; }
        public static dynamic SlotParams { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}

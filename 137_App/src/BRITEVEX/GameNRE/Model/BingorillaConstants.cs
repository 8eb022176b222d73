// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.BingorillaConstants is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class BingorillaConstants
    {
        public static dynamic AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic JackpotIds { get; set; }
        public static dynamic JackpotPath { get; set; }
        public static dynamic JackpotsByDiamonds { get; set; }
        public static dynamic ShowingBehavior { get; set; }
        public static dynamic SlotParams { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}

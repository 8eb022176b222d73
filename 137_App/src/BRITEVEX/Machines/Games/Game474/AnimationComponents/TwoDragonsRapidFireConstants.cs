// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game474.AnimationComponents.TwoDragonsRapidFireConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game474.AnimationComponents
{
    public partial class TwoDragonsRapidFireConstants
    {
        public static dynamic AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> GameFieldGeometry { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; set; }
        public static dynamic ReelCount { get; set; }
        public static dynamic SlotParams { get; set; }
        public static dynamic TopMostVisibilityIcons { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] TopMostVisibilityIconsLeftEngine { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] TopMostVisibilityIconsRightEngine { get; set; }
        public static dynamic WinLinesMapping { get; set; }
    }
}

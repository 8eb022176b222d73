// Stand-in written from the program's callers: machine 474's constants class (BRITEVEX.Machines.Games.Game474.TwoDragonsRapidFireConstants)
// is not in the tree; its members are typed from their callers (SlotComponents474, the rapid-fire icon numbers feature), values not shown by them.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game474
{
    public static class TwoDragonsRapidFireConstants
    {
        public static IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; set; }
        public static List<GameFieldGeometryModel> GameFieldGeometry { get; set; }
        public static Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; set; }
        public static int ReelCount { get; set; }
        public static SlotParams SlotParams { get; set; }
        public static int[] RapidFireIconIds { get; set; }
        public static GroupsIconComparerInfo[] TopMostVisibilityIcons { get; set; }
        public static GroupsIconComparerInfo[] TopMostVisibilityIconsLeftEngine { get; set; }
        public static GroupsIconComparerInfo[] TopMostVisibilityIconsRightEngine { get; set; }
        public static int[][] WinLinesMapping { get; set; }
    }
}

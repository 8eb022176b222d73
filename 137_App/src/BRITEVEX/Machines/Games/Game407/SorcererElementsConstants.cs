// Stand-in written from the program's callers: machine 407's constants class (BRITEVEX.Machines.Games.Game407.SorcererElementsConstants)
// is not in the tree; its members are typed from their callers (SlotComponents407 and its re-skin 513), values not shown by them.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;

namespace BRITEVEX.Machines.Games.Game407
{
    public static class SorcererElementsConstants
    {
        public static WinLinesMapping[] WinLinesMapping { get; set; }
        public static int[] FreeSpinsGameFieldIds { get; set; }
        public static KeyValuePair<int, int>[] IconSoundMapping { get; set; }
        public static GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static int[] MedalsIds { get; set; }
    }
}

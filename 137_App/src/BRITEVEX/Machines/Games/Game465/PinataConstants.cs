// Stand-in written from the program's callers: machine 465's constants class (BRITEVEX.Machines.Games.Game465.PinataConstants) is not in the tree;
// its members are typed from their callers (SlotComponents465), values not shown by them.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;

namespace BRITEVEX.Machines.Games.Game465
{
    public static class PinataConstants
    {
        public static MultiEngineReelMapping[] ReelMapping { get; set; }
        public static int[] FreeSpinFlyIconIds { get; set; }
        public static GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static KeyValuePair<int, int>[] IconMapping { get; set; }
        public static KeyValuePair<int, int>[] SoundMapping { get; set; }
    }
}

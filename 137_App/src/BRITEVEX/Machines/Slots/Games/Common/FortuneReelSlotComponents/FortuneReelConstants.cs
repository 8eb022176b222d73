// Stand-in written from the program's callers: the fortune-reel machines' constants class (BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.FortuneReelConstants)
// is not in the tree; its members are typed from their callers (machines 457 and 516: icon ids and reel indexes), values not shown by them.
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents
{
    public static class FortuneReelConstants
    {
        public static Dictionary<int, int> SmallIconsMapping { get; set; }
        public static int[] ReplacingTallIconsSource { get; set; }
        public static int[] ReplacingSmallIconsSource { get; set; }
        public static int[] ReelsIdWithTallIcons { get; set; }
    }
}

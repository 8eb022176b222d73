// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Info.MyDearPuppyConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Info
{
    public partial class MyDearPuppyConstants
    {
        public static dynamic GameFieldSizes { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}

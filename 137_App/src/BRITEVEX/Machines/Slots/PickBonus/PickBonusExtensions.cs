// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.PickBonus.PickBonusExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.PickBonus
{
    public static partial class PickBonusExtensions
    {
        public static int[][] GetDoubleIntArr(this object self) => default;
        public static dynamic GetJArray(this object self) => default;
    }
}

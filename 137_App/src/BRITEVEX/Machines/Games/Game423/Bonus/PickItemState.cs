// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game423.Bonus.PickItemState is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game423.Bonus
{
    public partial class PickItemState
    {
        public static global::BRITEVEX.Machines.Games.Game423.Bonus.PickItemState RegularFreeSpins { get; set; }
        public static global::BRITEVEX.Machines.Games.Game423.Bonus.PickItemState SuperFreeSpins { get; set; }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.CashSquadConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public partial class CashSquadConstants
    {
        public static dynamic RegularModeGameFields { get; set; }
    }
}

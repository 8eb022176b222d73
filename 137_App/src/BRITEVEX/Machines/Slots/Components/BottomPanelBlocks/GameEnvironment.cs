// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.GameEnvironment is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public partial class GameEnvironment
    {
        public virtual dynamic PrimaryFreeSpinIndicator { get; set; }
        public virtual dynamic SecondaryFreeSpinIndicator { get; set; }
        public static dynamic SlotState { get; set; }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game407.Slot.MultiEngine.SorcererElementsExtendedGameStateMachine is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game407.Slot.MultiEngine
{
    public partial class SorcererElementsExtendedGameStateMachine
    {
        public virtual dynamic SorcererElementsEndOfFreeSpinsToBonus { get; set; }
    }
}

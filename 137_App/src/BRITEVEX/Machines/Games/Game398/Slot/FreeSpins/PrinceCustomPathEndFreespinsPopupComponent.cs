// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game398.Slot.FreeSpins.PrinceCustomPathEndFreespinsPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game398.Slot.FreeSpins
{
    public partial class PrinceCustomPathEndFreespinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual void SetLosePopupPath(string arg0) { }
        public virtual void SetWinPopupPath(string arg0) { }
    }
}

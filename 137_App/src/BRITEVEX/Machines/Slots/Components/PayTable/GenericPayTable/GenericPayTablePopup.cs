// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.PayTable.GenericPayTable.GenericPayTablePopup is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.PayTable.GenericPayTable
{
    public partial class GenericPayTablePopup
    {
    }
}

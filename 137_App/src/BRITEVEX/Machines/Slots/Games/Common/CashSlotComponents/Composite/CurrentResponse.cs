// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite.CurrentResponse is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite
{
    public partial class CurrentResponse
    {
        public static dynamic Spin { get; set; }
    }
}

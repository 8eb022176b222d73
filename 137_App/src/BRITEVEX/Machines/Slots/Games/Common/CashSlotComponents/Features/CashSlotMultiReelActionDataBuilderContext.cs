// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotMultiReelActionDataBuilderContext is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotMultiReelActionDataBuilderContext
    {
        public CashSlotMultiReelActionDataBuilderContext() { }
        public CashSlotMultiReelActionDataBuilderContext(int arg0, int[] arg1, bool arg2 = false, object arg3 = null) { }
    }
}

// Stand-in written from the program's callers: Game469.CashSlotMultiReelActionDataBuilderContext is used here but not held by this program.

namespace Game469
{
    public partial class CashSlotMultiReelActionDataBuilderContext
    {
        public CashSlotMultiReelActionDataBuilderContext() { }
        public CashSlotMultiReelActionDataBuilderContext(int wildIconId, dynamic expandingWilds, bool arg2) { }
    }
}

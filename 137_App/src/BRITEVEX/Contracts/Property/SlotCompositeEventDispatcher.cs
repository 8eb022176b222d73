// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.SlotCompositeEventDispatcher is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public partial class SlotCompositeEventDispatcher
    {
        public SlotCompositeEventDispatcher() { }
        public virtual void Dispose() { }
        public SlotCompositeEventDispatcher(global::BRITEVEX.Machine.SSFF.SlotCompositeController arg0) { }
    }
}

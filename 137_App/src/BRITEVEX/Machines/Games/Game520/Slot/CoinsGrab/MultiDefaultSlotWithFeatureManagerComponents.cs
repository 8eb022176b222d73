// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game520.Slot.CoinsGrab.MultiDefaultSlotWithFeatureManagerComponents is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinsGrab
{
    public partial class MultiDefaultSlotWithFeatureManagerComponents
    {
        public MultiDefaultSlotWithFeatureManagerComponents() { }
        public virtual void AppendAs(global::System.Type arg0, global::System.Type arg1) { }
        public virtual void Append(global::System.Type arg0) { }
        protected virtual void Configure() { }
        public virtual void InsertInsteadOf(global::System.Type arg0, global::System.Type arg1) { }
        public MultiDefaultSlotWithFeatureManagerComponents(global::BRITEVEX.Machines.Games.Game520.Slot.CoinsGrab.ComponentFactory controllerContext, global::BRITEVEX.Machines.Games.Game520.Slot.CoinsGrab.SlotContext slotContext) { }
        protected virtual void Register() { }
        public virtual void Remove(global::System.Type arg0) { }
        public virtual void Replace(global::System.Type arg0, global::System.Type arg1) { }
        public virtual void Replace(global::System.Type arg0, global::System.Type arg1, bool arg2) { }
        public virtual void SetAliases(global::System.Type arg0, global::System.Type arg1) { }
        public virtual void SetAliases(global::System.Type arg0, global::System.Type arg1, global::System.Type arg2, global::System.Type arg3) { }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game435.SlotComponents435 is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game435
{
    public partial class SlotComponents435
    {
        public SlotComponents435() { }
        public virtual void AppendAs(global::System.Type arg0, global::System.Type arg1) { }
        public virtual void Append(global::System.Type arg0) { }
        protected virtual void ConfigureMerits() { }
        protected virtual void Configure() { }
        protected virtual string GetSegmentationId() => default;
        protected virtual void RegisterBottomPanel() { }
        protected virtual void RegisterMerits() { }
        protected virtual void Register() { }
        public virtual void Replace(global::System.Type arg0, global::System.Type arg1, bool arg2) { }
        public SlotComponents435(global::BRITEVEX.Machines.Slots.ComponentFactory arg0, global::BRITEVEX.Machines.Slots.Components.Infra.SlotContext arg1) { }
    }
}

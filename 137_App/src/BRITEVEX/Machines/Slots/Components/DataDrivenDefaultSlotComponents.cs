// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.DataDrivenDefaultSlotComponents is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class DataDrivenDefaultSlotComponents : global::BRITEVEX.Machines.Slots.Info.DefaultSlotComponents
    {
        public DataDrivenDefaultSlotComponents(global::BRITEVEX.Machines.Slots.ComponentFactory controllerContext, global::BRITEVEX.Machines.Slots.Components.Infra.SlotContext slotContext = null) : base(controllerContext, slotContext) { }
        public virtual int DefaultMultiEngineId { get; set; }
        public virtual dynamic GamePlayEvents { get; set; }
        public virtual int JackpotLineIndicationTimeSec { get; set; }
        public virtual dynamic ResourKeys { get; set; }
    }
}

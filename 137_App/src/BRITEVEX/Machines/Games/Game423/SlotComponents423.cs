// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game423.SlotComponents423 is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game423
{
    public partial class SlotComponents423
    {
        public SlotComponents423() { }
        protected virtual void ConfigureFreeSpinsPopups() { }
        protected virtual void Configure() { }
        protected virtual void RegisterFreeSpinsPopups() { }
        protected virtual void Register() { }
        public SlotComponents423(global::BRITEVEX.Machines.Slots.ComponentFactory arg0, global::BRITEVEX.Machines.Slots.Components.Infra.SlotContext arg1) { }
    }
}

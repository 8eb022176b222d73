// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.SkipFeatureHandler is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public partial class SkipFeatureHandler
    {
        public SkipFeatureHandler() { }
        public virtual bool HandleEvent(global::Core.Controllers.Infra.Events.IEvent e) => default;
        public SkipFeatureHandler(global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, global::BRITEVEX.Machines.UI.Panels.FaceliftMachineBottomPanel bottomPanel, global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator) { }
        public virtual void Start() { }
        public virtual void Stop() { }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game437.Slot.AnimationComponents.MacauNightsStartSlotAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game437.Slot.AnimationComponents
{
    public partial class MacauNightsStartSlotAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public MacauNightsStartSlotAnimationComponent() { }
        public virtual dynamic BuildInitToIdleAnimation { get; set; }
        public MacauNightsStartSlotAnimationComponent(global::EventBus.IEventBusService eventBusService, global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator) { }
        public virtual dynamic OnCloseSicBo { get; set; }
        public virtual dynamic OnMiniGameClosedWithoutSicBo { get; set; }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.SicBo.SicBoComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.SicBo
{
    public partial class SicBoComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public SicBoComponent() { }
        public virtual dynamic ActionSkipForAutoShowSicbo { get; set; }
        public virtual void ForceEnableButton() { }
        protected virtual void OnAutoShowOrCloseSicBoFinished() { }
        public SicBoComponent(global::BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces.IReelStateProvider reelStateProvider, global::EventBus.IEventBusPublisher publisher, global::EventBus.IEventBusSubscriber eventBusSubscriber) { }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Composite.PostponedConditionComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    public partial class PostponedConditionComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual bool ShouldHandleCustomEvent(global::Core.Controllers.Infra.Events.IEvent e) => default;
        public virtual bool ShouldHandleStateMachineEvent(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) => default;
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.Animations.MultiEngineScatterAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.Animations
{
    public partial class MultiEngineScatterAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public MultiEngineScatterAnimationComponent() { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction CheckAnticipationsBehavior(global::Monosyne.Actions.Interval.BaseActionPlanBuilder apb, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx r) => default;
        public MultiEngineScatterAnimationComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent reelEngineComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase anticipatorActivatorComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineLineModelComponent lineModelComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineLineRendererComponent lineRendererComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent responseHolder) { }
        public virtual dynamic MultiEngineUtils { get; set; }
    }
}

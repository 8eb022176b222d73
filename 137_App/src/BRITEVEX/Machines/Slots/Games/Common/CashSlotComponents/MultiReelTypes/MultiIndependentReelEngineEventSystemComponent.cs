// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.MultiIndependentReelEngineEventSystemComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes
{
    public partial class MultiIndependentReelEngineEventSystemComponent : global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling.BaseEngineEventSystemComponent
    {
        /// <summary>
        /// Runs the base's parameterless constructor and leaves CashReelsModeIdSelector null.
        /// </summary>
        public MultiIndependentReelEngineEventSystemComponent() { }
        /// <summary>
        /// Public, settable and virtual. Neither constructor assigns it, so callers must set it
        /// before reading it.
        /// </summary>
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector.ICashReelsModeIdSelector CashReelsModeIdSelector { get; set; }
        /// <summary>
        /// The base's parameterless constructor runs here and this body stores neither argument, so
        /// no field keeps the render-object or config component.
        /// </summary>
        public MultiIndependentReelEngineEventSystemComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconRenderObjectComponent iconReelIconRenderObjectComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent multiEngineReelConfigComponent) { }
    }
}

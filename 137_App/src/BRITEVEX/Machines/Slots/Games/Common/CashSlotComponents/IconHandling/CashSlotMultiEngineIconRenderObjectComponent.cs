// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling.CashSlotMultiEngineIconRenderObjectComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling
{
    public partial class CashSlotMultiEngineIconRenderObjectComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconRenderObjectComponent
    {
        /// <summary>
        /// Public, settable and virtual. Neither constructor assigns it, so it is null until it is
        /// set from outside.
        /// </summary>
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector.ICashReelsModeIdSelector CashReelsModeIdSelector { get; set; }
        /// <summary>
        /// Passes null as the base constructor's only argument.
        /// </summary>
        public CashSlotMultiEngineIconRenderObjectComponent() : base(null) { }
        /// <summary>
        /// The body is empty and the engine is dynamic. Nothing is recorded for the index unless a
        /// derived class overrides this.
        /// </summary>
        public virtual void AddReelEngine(int index, dynamic engine) { }
        /// <summary>
        /// Hands both arguments unchanged to the base constructor.
        /// </summary>
        public CashSlotMultiEngineIconRenderObjectComponent(global::Monosyne.Game game, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent) : base(game, configComponent) { }
        /// <summary>
        /// Returns null unless overridden. The result is dynamic, so its members bind at run time.
        /// </summary>
        public virtual dynamic IconRenderObject(int index) => default;
    }
}

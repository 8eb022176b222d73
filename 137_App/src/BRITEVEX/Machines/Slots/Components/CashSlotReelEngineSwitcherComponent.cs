// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.CashSlotReelEngineSwitcherComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class CashSlotReelEngineSwitcherComponent : global::BRITEVEX.Machines.Slots.Components.DefaultReelsEngine.DefaultMultiEngineReelEngineComponent
    {
        /// <summary>
        /// Starts true through its initializer, so a component built by either constructor keeps
        /// true unless a caller sets it.
        /// </summary>
        public bool ResetRespinTotalWin { get; set; } = true;
        /// <summary>
        /// Virtual and settable, so subclasses can override it; neither constructor assigns it, so
        /// it stays null until a caller sets it.
        /// </summary>
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector.ICashReelsModeIdSelector CashReelsModeIdSelector { get; set; }
        public CashSlotReelEngineSwitcherComponent() { }
        /// <summary>
        /// Hands all six dependencies straight to the base multi-engine reel component and stores
        /// nothing of its own.
        /// </summary>
        public CashSlotReelEngineSwitcherComponent(global::Monosyne.Game game, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent, global::BRITEVEX.Machines.Slots.Components.FakeReels.IMultiEngineIconEnumerator iconEnumeratorComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconRenderObjectComponent iconRenderObjectComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnimIconRenderObjectComponent animIconRenderObjectComponent, global::BRITEVEX.Machines.Slots.Components.IconModelComponent iconModelComponent) : base(game, configComponent, iconEnumeratorComponent, iconRenderObjectComponent, animIconRenderObjectComponent, iconModelComponent) { }
        /// <summary>
        /// The body does nothing here, so any effect of switching to a given id comes only from an
        /// override.
        /// </summary>
        protected virtual void SwitchEngines(int id) { }
    }
}

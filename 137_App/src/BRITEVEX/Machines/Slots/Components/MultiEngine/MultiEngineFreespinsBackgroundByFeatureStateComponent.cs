// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreespinsBackgroundByFeatureStateComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineFreespinsBackgroundByFeatureStateComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreeSpinsBackgroundComponent
    {
        protected global::System.Collections.Generic.Dictionary<string, int> States { get; private set; }
        /// <summary>
        /// Same signature as the base SetStates but not an override, so it hides it: a call through
        /// a MultiEngineFreeSpinsBackgroundComponent reference sets FreespinsElementsStateNames,
        /// not States.
        /// </summary>
        public void SetStates(global::System.Collections.Generic.Dictionary<string, int> states) => States = states;
        /// <summary>
        /// Both background objects are dynamic, so their members bind at runtime.
        /// </summary>
        public virtual dynamic ReelBgObject { get; set; }
        public virtual void SetActiveState(dynamic slotBgObject, string arg1) { }
        public virtual void SetFreeSpinBg() { }
        public virtual dynamic SlotBgObject { get; set; }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents.CashSlotMultiEngineFreeSpinsBackgroundComponentV3 is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents
{
    public partial class CashSlotMultiEngineFreeSpinsBackgroundComponentV3 : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreespinsBackgroundComponentV3
    {
        /// <summary>
        /// ReelBgObject is a plain settable scene node. This class never assigns it, so it holds
        /// whatever a caller or subclass sets.
        /// </summary>
        public virtual global::Monosyne.Scene.V3.ControlNode ReelBgObject { get; set; }
        public virtual void SetActiveState(global::Monosyne.Scene.V3.ControlNode slotBgObject, string arg1) { }
        /// <summary>
        /// SetFreeSpinBg takes a free-spin mode id. Like every member here it is virtual, so a
        /// subclass can replace any of these background hooks.
        /// </summary>
        public virtual void SetFreeSpinBg(int freeSpinModeId) { }
        protected virtual void SetReSpinsBg() { }
        protected virtual void SetRegularSpinBg() { }
        public virtual global::Monosyne.Scene.V3.ControlNode SlotBgObject { get; set; }
        /// <summary>
        /// StateNames is typed dynamic, so member access on it is bound only at run time, and a
        /// wrong member name fails then rather than at compile time.
        /// </summary>
        public virtual dynamic StateNames { get; set; }
    }
}

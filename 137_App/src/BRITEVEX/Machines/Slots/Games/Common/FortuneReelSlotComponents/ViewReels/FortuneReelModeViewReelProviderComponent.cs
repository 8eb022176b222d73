// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels.FortuneReelModeViewReelProviderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels
{
    public partial class FortuneReelModeViewReelProviderComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public bool UseOnlyFortuneMode { get; set; }
        /// <summary>
        /// Only SetModeViewReelProvider can assign this, since the setter is private; it stays null
        /// until that call.
        /// </summary>
        protected global::BRITEVEX.Machines.Games.Game486.Slot.MysteryWinShowPopup.FortuneReelModeViewReelProvider ModeViewReelProvider { get; private set; }
        /// <summary>
        /// Stores the argument as given, replacing any earlier provider; a null argument clears it.
        /// </summary>
        public void SetModeViewReelProvider(global::BRITEVEX.Machines.Games.Game486.Slot.MysteryWinShowPopup.FortuneReelModeViewReelProvider modeViewReelProvider) => ModeViewReelProvider = modeViewReelProvider;
        public virtual FortuneReelMiddleReelMode CurrentMiddleReelMode { get; set; }
        public virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> CurrentViewReels { get; set; }
        /// <summary>
        /// Sets the mode to Fortune on every call, regardless of UseOnlyFortuneMode, which this
        /// method does not read.
        /// </summary>
        public virtual void UpdateMiddleReelModeToFortuneModeOnly() => CurrentMiddleReelMode = FortuneReelMiddleReelMode.Fortune;
        /// <summary>
        /// The body is empty: CurrentViewReels changes only through its own setter, not through
        /// this call.
        /// </summary>
        public virtual void UpdateViewReels(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) { }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling.CashSlotBigIconCleaningComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling
{
    public partial class CashSlotBigIconCleaningComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        /// <summary>
        /// The big-icon context this component works with. Neither constructor assigns it, so it
        /// stays null until something sets it through the public setter.
        /// </summary>
        public global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CashSlotBigIconsContext Context { get; set; }
        /// <summary>
        /// Leaves every property at its default, so Context and ReelEngineComponent are both null
        /// after this runs.
        /// </summary>
        public CashSlotBigIconCleaningComponent() { }
        /// <summary>
        /// The game parameter is dynamic, so any call on it binds only at run time. This body
        /// stores neither argument, so ReelEngineComponent is not filled from reelEngineComponent.
        /// </summary>
        public CashSlotBigIconCleaningComponent(dynamic game, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent reelEngineComponent) { }
        /// <summary>
        /// The body is empty, so a call changes nothing unless a derived class overrides it.
        /// </summary>
        public virtual void CleanTopIconFakeReelForBigReel(int engineIndex, global::Monosyne.Size bigIconSize, int[] bigIconsIndexes) { }
        /// <summary>
        /// Returns 0 unless a derived class overrides it.
        /// </summary>
        protected virtual int GetEngineIndex() => default;
        /// <summary>
        /// Returns null unless overridden, so a caller that indexes the result must test it for
        /// null first.
        /// </summary>
        protected virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> GetEngineViewReels(int engineIndex) => default;
        /// <summary>
        /// Returns null unless overridden, not an empty array, so a caller that loops over the
        /// result must test it for null first.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo[] GetIconsToReplaceForBigIcon(int engineIndex, global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> icons) => default;
        /// <summary>
        /// Returns false for every response unless overridden.
        /// </summary>
        protected virtual bool IsNextSpinWillBeFirstFreeSpin(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
        /// <summary>
        /// Returns false for any location unless overridden.
        /// </summary>
        public virtual bool IsVertex(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.IconLocation arg0) => default;
        /// <summary>
        /// Typed dynamic, so a wrong member name used on it fails only when that line runs, not at
        /// build time.
        /// </summary>
        public virtual dynamic ReelEngineComponent { get; set; }
        /// <summary>
        /// The body is empty, so a call does nothing unless overridden.
        /// </summary>
        public virtual void SetBigIcons() { }
    }
}

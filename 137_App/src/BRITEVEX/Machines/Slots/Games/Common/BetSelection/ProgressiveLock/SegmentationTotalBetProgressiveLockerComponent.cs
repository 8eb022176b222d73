// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock.SegmentationTotalBetProgressiveLockerComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock
{
    public partial class SegmentationTotalBetProgressiveLockerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase,
        global::BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates.IProgressiveLock
    {
        /// <summary>
        /// Read by GetMinTotalBetForUnlock to find the segment named by
        /// ProgressiveBarSegmentationId. Only the four-argument constructor sets it.
        /// </summary>
        private readonly global::BRITEVEX.Machines.Slots.Components.Segmentation.ITotalBetSegmentation _totalBetSegmentation;
        /// <summary>
        /// Turns the segment found above into a total bet. For example, whatever segment the
        /// segmentation gives back is what this converts for GetMinTotalBetForUnlock.
        /// </summary>
        private readonly global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet _compositeTotalBet;
        /// <summary>
        /// Declared for IProgressiveLock listeners; no member of this class raises it.
        /// </summary>
        public event System.Action<global::BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates.ProgressiveLockState> ProgressiveStateChanged;
        public event System.Action<global::BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates.ProgressiveLockState> ProgressiveStateInited;
        // The total bet of the progressive bar's segment (as the chips progress bar reads it).
        public double GetMinTotalBetForUnlock() => _compositeTotalBet.GetTotalBetByCompositeTotalBet(_totalBetSegmentation.GetSegmentByFeatureName(ProgressiveBarSegmentationId));
        /// <summary>
        /// Leaves both readonly fields null, so GetMinTotalBetForUnlock needs an instance built
        /// with the four-argument constructor.
        /// </summary>
        public SegmentationTotalBetProgressiveLockerComponent() { }
        public virtual void DisableProgressiveTouchArea() { }
        /// <summary>
        /// A dynamic auto-property, null until a caller assigns it.
        /// </summary>
        public virtual dynamic EnableProgressiveTouchArea { get; set; }
        protected virtual bool IsProgressiveTouchAreaCanBeEnabled() => default;
        /// <summary>
        /// A plain flag, false until set; no method here writes it.
        /// </summary>
        public virtual bool IsProgressiveUnlockOnTouch { get; set; }
        /// <summary>
        /// SetIsProgressiveUnlocked has an empty body, so this flag changes only by direct
        /// assignment.
        /// </summary>
        public virtual bool IsProgressiveUnlocked { get; set; }
        public virtual ProgressiveLockerSettings LockerSettings { get; set; }
        /// <summary>
        /// The touch-event hook does nothing here, whatever event it is given.
        /// </summary>
        protected virtual void OnProgressiveUnlockOnTouchEvent(global::Monosyne.Events.AbstractTouchEvent abstractTouchEvent) { }
        /// <summary>
        /// The feature name handed to GetSegmentByFeatureName; it stays null until a caller sets
        /// it.
        /// </summary>
        public virtual string ProgressiveBarSegmentationId { get; set; }
        public virtual dynamic ProgressiveLocker { get; set; }
        /// <summary>
        /// Of the four arguments, only the segmentation and the composite total bet are stored, and
        /// those are what GetMinTotalBetForUnlock reads.
        /// </summary>
        public SegmentationTotalBetProgressiveLockerComponent(global::BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts.IBetRange betRange, dynamic betCalculator, global::BRITEVEX.Machines.Slots.Components.Segmentation.ITotalBetSegmentation totalBetSegmentation, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet compositeTotalBet)
        {
            _totalBetSegmentation = totalBetSegmentation;
            _compositeTotalBet = compositeTotalBet;
        }
        public virtual void SetIsProgressiveUnlocked(bool arg0) { }
        public virtual void SetProgressiveLocker() { }
        /// <summary>
        /// The free-spin start and stop hooks do nothing here, whatever response they get.
        /// </summary>
        protected virtual void StartFreeSpins(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) { }
        protected virtual void StopFreeSpins(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) { }
        public virtual dynamic UnlockProgressiveText { get; set; }
        /// <summary>
        /// Does nothing, so the locker state changes only through the properties above.
        /// </summary>
        public virtual void UpdateLocker() { }
    }
}

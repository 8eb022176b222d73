// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents.CashSlotFreeSpinsAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents
{
    public partial class CashSlotFreeSpinsAnimationComponent : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenFreeSpinsAnimationComponent
    {
        /// <summary>
        /// A plain auto-property, null until a caller sets it.
        /// </summary>
        public string JackpotFeatureId { get; set; }
        /// <summary>
        /// Returns null, so there is no first-free-spin animation here.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildFirstFreeSpinAnimation() => default;
        /// <summary>
        /// Hands the event aggregator and the reels animation builder to the base class; the
        /// promotions repository is neither passed on nor stored.
        /// </summary>
        public CashSlotFreeSpinsAnimationComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent promotionsRepositoryComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent) { }
        /// <summary>
        /// Returns false for any response, so no spin counts as the first free spin.
        /// </summary>
        protected virtual bool IsFirstFreeSpin(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) => default;
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.CashSlotRegularSpinAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer
{
    public partial class CashSlotRegularSpinAnimationComponent : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRegularSpinAnimationComponent
    {
        /// <summary>
        /// A regular spin animation component on the data-driven one, with settable properties and
        /// a coins-grab flow that gives null. JackpotFeatureId holds plain text, while the other
        /// properties are dynamic, so member access on them is checked only at run time.
        /// </summary>
        public string JackpotFeatureId { get; set; }
        public virtual dynamic AnimationChannels { get; set; }
        public virtual dynamic BonusGameFeatureIds { get; set; }
        public virtual dynamic BonusLaunchModes { get; set; }
        /// <summary>
        /// The event aggregator and reels animation builder go to the base constructor, while the
        /// promotions repository is not stored.
        /// </summary>
        public CashSlotRegularSpinAnimationComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent promotionsRepositoryComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent) { }
        /// <summary>
        /// Gives null, so a caller that runs or chains the result needs a null check.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetCoinsGrabFeatureAnimationFlow() => default;
        public virtual dynamic ReelsAnimations { get; set; }
        public virtual dynamic SetIds { get; set; }
    }
}

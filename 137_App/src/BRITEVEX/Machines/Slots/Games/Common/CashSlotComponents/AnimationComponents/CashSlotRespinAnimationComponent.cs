// Stand-in written from the program's callers (the cash slots' respin animation components of 487, 502, 520, ...): the cash
// slot's respin animation component, which no file holds; a machine overrides its hooks. First cut: the hooks play nothing.
namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents
{
    public partial class CashSlotRespinAnimationComponent : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRespinAnimationComponentBase
    {
        public int DelayBeforeRespinBegin { get; set; }
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildImmediatelyStopToStopAnimation() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildRespinsToMakeRequestAnimation() => default;
        public CashSlotRespinAnimationComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.MultiIndependentReelEngineEventSystemComponent engineComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent) { }
        /// <summary>The wait before a respin begins (DelayBeforeRespinBegin, in ms).</summary>
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetDelay() => new global::BRITEVEX.AnimationActions.DelayAction(DelayBeforeRespinBegin);
        public virtual string JackpotFeatureId { get; set; }
        /// <summary>The series' start settings: as a series begins (none passed yet) its total is the respins it starts with.</summary>
        protected RespinStartSettings StartSettings => new RespinStartSettings(CurrentResponse?.Respin?.TotalRespinAmount ?? 0);
        protected virtual void OnEndRespinsToIdleFinished() { }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRegularSpinAnimationComponentOld is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
    public partial class DataDrivenRegularSpinAnimationComponentOld
    {
        public DataDrivenRegularSpinAnimationComponentOld() { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildAutospinsLineAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildBonusToIdleAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildRegularLineAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse, bool playGeneralWinAfterBonus) => default;
        public DataDrivenRegularSpinAnimationComponentOld(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto FeaturesEventDto { get; set; }
        public virtual dynamic GetDisableBottomPanelAction() => default;
        public virtual dynamic GetEnableBottomPanelAction() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterReelsStop() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterWinLines() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationBeforeWinLines() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines() => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetNoWinLinesDelayAction() => default;
        public virtual dynamic MachinesEventAggregator { get; set; }
        protected virtual void OnInitialize() { }
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction PushEmotionSound(double winAmount) => default;
        public virtual dynamic StateMachine { get; set; }
    }
}

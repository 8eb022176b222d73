// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents.CashSlotFreeSpinsAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents
{
    public partial class CashSlotFreeSpinsAnimationComponent
    {
        public CashSlotFreeSpinsAnimationComponent() { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildEndFreeSpinToIdle() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildFirstFreeSpinAnimation() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStartSpinAnimation() => default;
        public CashSlotFreeSpinsAnimationComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent promotionsRepositoryComponent) { }
        public virtual dynamic DisableBottomPanelByFeatureId(global::EventBus.IEventBusService arg0, string arg1) => default;
        public virtual dynamic EnableBottomPanelByFeatureId(global::EventBus.IEventBusService arg0, string arg1) => default;
        public virtual dynamic FeaturesEventDto { get; set; }
        public virtual dynamic GetDisableBottomPanelAction() => default;
        public virtual dynamic GetEnableBottomPanelAction() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterReelsStop() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationBeforeWinLines() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationDuringReelsStart() => default;
        protected virtual bool IsFirstFreeSpin(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) => default;
        protected virtual void OnInitialize() { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
    }
}

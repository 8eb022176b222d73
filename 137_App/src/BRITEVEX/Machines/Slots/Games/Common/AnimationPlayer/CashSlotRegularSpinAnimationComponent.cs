// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.CashSlotRegularSpinAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer
{
    public partial class CashSlotRegularSpinAnimationComponent
    {
        public CashSlotRegularSpinAnimationComponent() { }
        public virtual dynamic AnimationChannels { get; set; }
        public virtual dynamic BonusGameFeatureIds { get; set; }
        public virtual dynamic BonusLaunchModes { get; set; }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildIdleToMakeRequestAnimation() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildMakeRequestToStopRegularSpinAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildRegularLineAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse, global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.PlayAnimationContext playAnimationContext) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildRegularLineAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse, global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.PlayAnimationContext playAnimationContext, bool playGeneralWinAfterBonus) => default;
        public CashSlotRegularSpinAnimationComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent promotionsRepositoryComponent) { }
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction DisableBottomPanelByFeatureId(global::EventBus.IEventBusService arg0, string bonusGameLockFeature) => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction EnableBottomPanelByFeatureId(global::EventBus.IEventBusService arg0, string bonusGameLockFeature) => default;
        public virtual dynamic EnableBottomPanelByFeatureId(dynamic arg0, dynamic bonusGameLockFeature, bool arg2) => default;
        public virtual dynamic FeaturesEventDto { get; set; }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetCoinsGrabFeatureAnimationFlow() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterReelsStop() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationBeforeWinLines() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationDuringReelsStart() => default;
        protected virtual bool HandleEvent(global::Core.Controllers.Infra.Events.IEvent e) => default;
        protected virtual void OnDispose() { }
        protected virtual void OnInitialize() { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        public virtual dynamic ReelsAnimations { get; set; }
        public virtual dynamic RunWithDisabledBottomPanel(dynamic arg0) => default;
        public virtual dynamic SetIds { get; set; }
        public virtual dynamic SlotEventContainer { get; set; }
        public virtual dynamic SlotogramIdConstants { get; set; }
    }
}

// Stand-in written from the program's callers: EventBus.CashSlotRespinAnimationComponent is used here but not held by this program.

namespace EventBus
{
    public partial class CashSlotRespinAnimationComponent
    {
        public CashSlotRespinAnimationComponent() { }
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildImmediatelyStopToStopAnimation() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildMakeRequestToStopBeginRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildRespinsLineAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildRespinsToMakeRequestAnimation() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopToBeginRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopToEndRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopToRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        public CashSlotRespinAnimationComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.MultiIndependentReelEngineEventSystemComponent engineComponent) { }
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx CurrentResponse { get; set; }
        public virtual dynamic FeaturesEventDto { get; set; }
        public virtual dynamic GetDelay() => default;
        public virtual dynamic GetDisableBottomPanelAction() => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetEnableBottomPanelAction() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterReelsStop() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationBeforeReelsStart() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationBeforeReelsStop() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationDuringReelsStart() => default;
        public virtual dynamic GetRegularSoundModel() => default;
        protected virtual bool HandleEvent(global::Core.Controllers.Infra.Events.IEvent e) => default;
        public virtual string JackpotFeatureId { get; set; }
        protected virtual void OnDispose() { }
        protected virtual void OnEndRespinsToIdleFinished() { }
        protected virtual void OnInitialize() { }
        protected virtual void OnStop() { }
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx PreviousResponse { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStopAnimationDto ReelsStopAnimationDto { get; set; }
        public virtual dynamic RunWithDisabledBottomPanel(global::BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.WaitForChannelStopAction arg0) => default;
        public virtual dynamic RunWithDisabledBottomPanel(global::Monosyne.Actions.Interval.AbstractIntervalAction arg0, global::Monosyne.Actions.Interval.EmptyIntervalAction jackpotFeatureAction) => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction RunWithDisabledBottomPanel(global::Monosyne.Actions.Interval.AbstractIntervalAction arg0, global::Monosyne.Actions.Interval.AbstractIntervalAction arg1, global::Monosyne.Actions.Interval.AbstractIntervalAction arg2, dynamic arg3, global::Monosyne.Actions.Interval.AbstractIntervalAction grandJackpotEmphasize) => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction RunWithDisabledBottomPanel(global::Monosyne.Actions.Interval.AbstractIntervalAction arg0, global::Monosyne.Actions.Interval.AbstractIntervalAction arg1, global::Monosyne.Actions.Interval.AbstractIntervalAction arg2, dynamic arg3, global::Monosyne.Actions.Interval.AbstractIntervalAction grandJackpotEmphasize, dynamic coinsJackpot) => default;
        public virtual dynamic StopStartSpinSound(dynamic arg0) => default;
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.BetLimitation.Actions.CashSlotRespinAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.BetLimitation.Actions
{
    public partial class CashSlotRespinAnimationComponent
    {
        public CashSlotRespinAnimationComponent() { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildMakeRequestToStopBeginRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildRespinsLineAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopToBeginRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopToEndRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        public CashSlotRespinAnimationComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.MultiIndependentReelEngineEventSystemComponent engineComponent) { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto FeaturesEventDto { get; set; }
        public virtual dynamic GetDisableBottomPanelAction() => default;
        public virtual dynamic GetEnableBottomPanelAction() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterReelsStop() => default;
        public virtual dynamic GetRegularSoundModel() => default;
        protected virtual bool HandleEvent(global::Core.Controllers.Infra.Events.IEvent e) => default;
        protected virtual void OnDispose() { }
        protected virtual void OnInitialize() { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStopAnimationDto ReelsStopAnimationDto { get; set; }
        public virtual dynamic StopStartSpinSound(dynamic arg0) => default;
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRespinAnimationComponentBase is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
    public partial class DataDrivenRespinAnimationComponentBase
    {
        public DataDrivenRespinAnimationComponentBase() { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildMakeRequestToStopBeginRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        public virtual dynamic BuildRespinsLineAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopToBeginRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopToEndRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopToRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        public DataDrivenRespinAnimationComponentBase(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) { }
        public DataDrivenRespinAnimationComponentBase(dynamic machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent artEngineComponent) { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto FeaturesEventDto { get; set; }
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetDisableBottomPanelAction() => default;
        public virtual dynamic GetEnableBottomPanelAction() => default;
        public virtual dynamic GetRegularSoundModel() => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetWaitForStopAction() => default;
        protected virtual void OnInitialize() { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStopAnimationDto ReelsStopAnimationDto { get; set; }
        public virtual dynamic StopStartSpinSound(dynamic arg0) => default;
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Constants.DataDrivenRespinAnimationComponentBaseOld is used here but not held by this program.

namespace BRITEVEX.Machines.Constants
{
    public partial class DataDrivenRespinAnimationComponentBaseOld
    {
        public DataDrivenRespinAnimationComponentBaseOld() { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildMakeRequestToStopBeginRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildRespinsLineAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopToBeginRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopToEndRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        public DataDrivenRespinAnimationComponentBaseOld(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, dynamic arg2) { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterReelsStop() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterWinLines() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationBeforeReelsStart() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationBeforeReelsStop() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationBeforeWinLines() => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines() => default;
        public virtual global::ReelsEngine.IReelSoundModel GetRegularSoundModel() => default;
        public virtual dynamic MachinesEventAggregator { get; set; }
        protected virtual void OnInitialize() { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction PlayStartSpinSound(global::ReelsEngine.IReelSoundModel soundModel) => default;
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStopAnimationDto ReelsStopAnimationDto { get; set; }
        public virtual dynamic StateMachine { get; set; }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction StopStartSpinSound(global::ReelsEngine.IReelSoundModel soundModel) => default;
    }
}

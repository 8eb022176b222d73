// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRespinAnimationComponentBase is used here but not held by this program.
// The data-driven animation component of the respin states: the respin transitions' animations are hooks (first cut: none).

namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
    public partial class DataDrivenRespinAnimationComponentBase : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenAnimationComponentBase
    {
        /// <summary>
        /// Each of these six hooks returns default, which for AbstractIntervalAction is null. An
        /// unoverridden hook therefore yields null rather than an empty action. A derived class
        /// overrides only the transitions that should animate, and each override receives the
        /// current and previous spin responses as they were passed.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildMakeRequestToStopBeginRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        /// <summary>
        /// The respins line-animation hook follows the same rule: without an override it returns
        /// null, whatever wins the two responses hold.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildRespinsLineAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopToBeginRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopToEndRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        /// <summary>
        /// Like the other hooks, in this form it reads neither response, so passing null for either
        /// changes nothing here.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopToRespinsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        /// <summary>
        /// Passes both dependencies unchanged to DataDrivenAnimationComponentBase and keeps nothing
        /// of its own. This form gives the base no art engine.
        /// </summary>
        public DataDrivenRespinAnimationComponentBase(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent) { }
        /// <summary>
        /// Does the same forwarding and also passes the ArtEngineComponent. The constructor a
        /// subclass chains to decides whether the base receives an art engine at all.
        /// </summary>
        public DataDrivenRespinAnimationComponentBase(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent artEngineComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artEngineComponent) { }
    }
}

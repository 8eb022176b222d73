// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions.CashSlotMultiReelsActionSourceComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions
{
    public partial class CashSlotMultiReelsActionSourceComponent : global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionSourceComponent
    {
        /// <summary>
        /// Runs the base's parameterless constructor and sets nothing else.
        /// </summary>
        public CashSlotMultiReelsActionSourceComponent() { }
        /// <summary>
        /// This body does not store the icon action source, and the base's parameterless
        /// constructor runs because no base arguments are given.
        /// </summary>
        public CashSlotMultiReelsActionSourceComponent(global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions.IconMultiReelActionSourceComponent iconMultiReelActionSourceComponent) { }
        /// <summary>
        /// Returns false unless a derived class overrides it, so by default the answer is no for
        /// every reel. An override receives both the engine's whole stop-animation data and the
        /// current reel's stop info.
        /// </summary>
        protected virtual bool IsNeedToPlayAccelerationSound(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto engineReelsStopAnimationDto, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo currentReelStopAnimationInfo) => default;
        /// <summary>
        /// Returns false unless overridden. An override receives the current reel's stop info and
        /// the next reel's, so it can decide at each step from one reel to the next.
        /// </summary>
        protected virtual bool IsNeedToStopAccelerationSound(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo currentReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo nextReelStopAnimationInfo) => default;
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelsActionDataBuilderComponent is used here but not held by this program.
// Its reels' data are the machine's engines', each stopping on its part of the view reels.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineReelsActionDataBuilderComponent : global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionDataBuilderComponent
    {
        public bool IsNeedToHandleReelsAccelerationByAnticipationParams { get; set; }
        /// <summary>
        /// With this constructor, _reelEngineComponent stays null, so GetReelEngines and
        /// GetViewReels both fall back to the base builder's single-engine results.
        /// </summary>
        public MultiEngineReelsActionDataBuilderComponent() { }
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.AccelerationInfo CreateStopReelAccelerationInfo(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> reelStopAnimationInfos, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.ReelInfo reelInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.HighlightInfo highlightInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext context) => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.ReelInfo CreateStopReelInfo(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> animationInfos, int reel, int[] reelIcons, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext context) => default;
        /// <summary>Replaces icons of the reels' stops before they are built (a machine sets it).</summary>
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacer { get; set; }
        public virtual dynamic IsReelAnticipatedInConfig(global::ReelsEngine.BaseGame.Config.IAnticipationConfig anticipationConfig, int reel) => default;
        /// <summary>
        /// Only the reel engine component is kept from the arguments. With it set, the builder
        /// reads every engine's reels and each engine's part of the view reels instead of the
        /// base's.
        /// </summary>
        public MultiEngineReelsActionDataBuilderComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent multiEngineResponseHolderComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent multiEngineReelEngineComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent multiEngineReelConfigComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase)
        {
            // Passing null here gives the same base fallback as the parameterless constructor in
            // both overrides below.
            _reelEngineComponent = multiEngineReelEngineComponent;
        }

        /// <summary>
        /// Readonly and set only in the four-argument constructor, so the choice between
        /// multi-engine and base behaviour is fixed for the builder's whole life.
        /// </summary>
        private readonly global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent _reelEngineComponent;

        /// <summary>The machine's engines, each with its part of the view reels.</summary>
        protected override global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.ReelEngine> GetReelEngines() => _reelEngineComponent?.ReelEngines ?? base.GetReelEngines();

        /// <summary>
        /// With the component, the engine at engineIndex gets only its own part of the response's
        /// full view reels, cut out by ExtractSubViewReels, so each engine stops on its own part.
        /// Without it, the base takes the whole response. The response's ViewReels is read only in
        /// the multi-engine branch.
        /// </summary>
        protected override global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> GetViewReels(int engineIndex, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) =>
            _reelEngineComponent != null ? _reelEngineComponent.ExtractSubViewReels(engineIndex, response.ViewReels) : base.GetViewReels(engineIndex, response);
        protected virtual int[] ReplaceStopReelIcons(int reelIndex, int[] reelIcons, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext context) => default;
        public virtual bool ShouldStopReel(int reel) => default;
    }
}

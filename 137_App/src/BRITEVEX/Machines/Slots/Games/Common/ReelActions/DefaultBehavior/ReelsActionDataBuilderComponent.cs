// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionDataBuilderComponent is used here but not held by this program.
// The reels' data of a spin: when a spin is triggered (from Idle, a free or a gift spin), each engine's reel start is sent to the slot's
// components (ReelsActionStartEvent); when its response is in, each engine's reel stops on its part of the response's
// view reels (ReelsActionStopEvent). The animation components keep them for the reels' animations they build.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior
{
    public partial class ReelsActionDataBuilderComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        /// <summary>
        /// Hooks the spin flow: the start is sent on each of the three transitions into making a
        /// request (from Idle, a free spin or a gift spin), so every kind of spin announces its
        /// reels, while the stop waits until BeginMakeRequest is left, when CurrentResponse is
        /// read.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Triggered hands its event to SendReelsStart, which ignores it; the same handler
            // serves all three transitions.
            StateMachine.IdleToMakeRequest.Triggered += SendReelsStart;
            StateMachine.FreeSpinToMakeRequest.Triggered += SendReelsStart;
            StateMachine.GiftSpinToMakeRequest.Triggered += SendReelsStart;
            // Exited passes no arguments, which is why SendReelsStop is parameterless and takes
            // its data from CurrentResponse instead.
            StateMachine.BeginMakeRequest.Exited += SendReelsStop;
        }

        /// <summary>
        /// Removes exactly the four handlers added in OnInitialize; if one were left, the state
        /// machine would keep calling into this component after disposal.
        /// </summary>
        protected override void OnDispose()
        {
            StateMachine.IdleToMakeRequest.Triggered -= SendReelsStart;
            StateMachine.FreeSpinToMakeRequest.Triggered -= SendReelsStart;
            StateMachine.GiftSpinToMakeRequest.Triggered -= SendReelsStart;
            StateMachine.BeginMakeRequest.Exited -= SendReelsStop;
            // The base is disposed last, the reverse of OnInitialize, so the handlers are gone
            // before the base tears down.
            base.OnDispose();
        }

        /// <summary>The slot's reel engines (the game's one).</summary>
        protected virtual IReadOnlyList<global::ReelsEngine.ReelEngine> GetReelEngines() => new[] { GameEnvironment.ReelEngine };

        /// <summary>The engine's part of the response's view reels.</summary>
        protected virtual List<List<int>> GetViewReels(int engineIndex, SpinResponseEx response) => response.ViewReels;

        /// <summary>
        /// Builds one start entry per engine, with its index taken from its position in
        /// GetReelEngines; with the default single engine that is one entry at index 0.
        /// SendReelsStop calls GetReelEngines again, so an override must return the engines in the
        /// same order both times for the start and stop indices to match.
        /// </summary>
        private void SendReelsStart(global::Monosyne.Events.Event e) =>
            Parent.DispatchDivingEvent(new ReelsActionStartEvent
            {
                ReelsStartAnimationDto = new ReelsStartAnimationDto(GetReelEngines()
                    .Select((engine, index) => new EngineReelsStartAnimationDto { ReelEngine = engine, ReelEngineIndex = index }))
            });

        /// <summary>
        /// For each engine and each reel of that engine's view reels, builds one stop info holding
        /// the reel's index and its icons. For example, view reels [[1,2,3],[4,5,6]] give Reel 0
        /// with icons {1,2,3} and Reel 1 with icons {4,5,6}.
        /// </summary>
        private void SendReelsStop()
        {
            // The response is read once, so every engine's GetViewReels call sees the same
            // response.
            var response = CurrentResponse;
            Parent.DispatchDivingEvent(new global::BRITEVEX.Machines.Slots.Games.Common.ManualBalance.ReelsActionStopEvent
            {
                // A null from GetViewReels becomes an empty list, so that engine gets no reel
                // stops instead of throwing. Each engine's list is built eagerly by ToList.
                ReelsStopAnimationDto = new ReelsStopAnimationDto(GetReelEngines().Select((engine, index) => new EngineReelsStopAnimationDto
                {
                    ReelEngine = engine,
                    ReelEngineIndex = index,
                    ReelStopAnimations = (GetViewReels(index, response) ?? new List<List<int>>())
                        .Select((icons, reel) => new ReelStopAnimationInfo { Reel = new ReelStopAnimationInfo.ReelInfo(reel, icons.ToArray(), 0, false, null, true) })
                        .ToList()
                }))
            });
        }

        /// <summary>
        /// Returns the type's default value here.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.AccelerationInfo CreateStopReelAccelerationInfo(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> reelStopAnimationInfos, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.ReelInfo reelInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.HighlightInfo highlightInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext context) => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.ReelInfo CreateStopReelInfo(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> reelStopAnimationInfos, int reel, int[] reelIcons, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext context) => default;
        public virtual dynamic GetAnticipationConfig() => default;
        protected virtual global::Monosyne.Scene.V3.SoundPlayerNode GetBlinkIconInfoSound(int reel, int iconIndex, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext context) => default;
        public virtual dynamic IsReelAnticipatedInConfig(global::ReelsEngine.BaseGame.Config.IAnticipationConfig anticipationConfig, int reel) => default;
        /// <summary>
        /// Always answers false here, whatever infos it is given.
        /// </summary>
        protected virtual bool NeedCreateAccelerationInfo(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> reelStopAnimationInfos, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.ReelInfo reelInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.HighlightInfo highlightInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext reelsActionsContext) => default;
        /// <summary>
        /// Always answers false here.
        /// </summary>
        protected virtual bool NeedCreateHighlightInfo(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> reelStopAnimationInfos, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.ReelInfo reelInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext context) => default;
        /// <summary>
        /// Returns the default of dynamic, which is null.
        /// </summary>
        public virtual dynamic ShouldStopReel(int reel) => default;
    }
}

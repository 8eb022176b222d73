// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent is used here but not held by this program.
// The reels' animations of a spin, from the reels' data (ReelsActionStartEvent, ReelsActionStopEvent): each engine's reels
// started at the spin's speed; each engine's reels stopped on their icons.
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions
{
    public partial class ReelsAnimationBuilderComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public ReelsAnimationBuilderComponent() { }
        /// <summary>
        /// Returns null for any engine's stop data as written. The dynamic result is bound only at
        /// run time.
        /// </summary>
        public virtual dynamic BuildEngineReelsStopAnimation(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto engineReelsStopAnimationDto) => default;
        public virtual dynamic BuildEngineStartAnimation(dynamic arg0) => default;
        /// <summary>
        /// The returned action does all its work when it runs, not when it is built: the config,
        /// the engines and the speeds are read at that point.
        /// </summary>
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildReelsStartAnimation(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStartAnimationDto reelsStartAnimationDto) =>
            new FuncIntervalAction(() =>
            {
                // Free spins use FreeSpinConfig and other spins use RegularSpinConfig. The choice
                // is made anew each time the action runs.
                var config = GameEnvironment.SlotState.IsFreespins ? GameEnvironment.GameConfig.FreeSpinConfig : GameEnvironment.GameConfig.RegularSpinConfig;
                // Every reel from 0 to ReelCount-1 of every engine starts with a vertical speed of
                // SpinSpeed times its direction. A reel past the end of Directions gets the
                // default value, 0 for a number. For example, SpinSpeed 20, Directions [1, -1] and
                // ReelCount 3 give 20, -20 and 0. The cast throws at run time if the stored list
                // is not a sequence of EngineReelsStartAnimationDto.
                foreach (var engine in ((IEnumerable<EngineReelsStartAnimationDto>)reelsStartAnimationDto.EngineReelsStartAnimationDtos).Select(e => e.ReelEngine))
                    for (var reel = 0; reel < engine.ReelConfig.ReelCount; reel++)
                        engine.Start(reel, new global::Monosyne.Vector2D(0, config.SpinSpeed * config.Directions.ElementAtOrDefault(reel)), config.AccelerationDuration);
            });
        /// <summary>
        /// Stops, in one step, every reel marked ShouldStop on every engine. Reels that are not
        /// marked are left untouched.
        /// </summary>
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildReelsStopAnimation(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStopAnimationDto reelsStopAnimationDto) =>
            new FuncIntervalAction(() =>
            {
                // Engines and reels are handled in list order within the same run. Each reel's
                // icons are copied with ToList, so the engine gets its own list, and a null
                // ReelIcons throws at that point.
                foreach (var engine in reelsStopAnimationDto.EngineReelsStopAnimationDtos)
                    foreach (var stop in engine.ReelStopAnimations.Where(s => s.Reel.ShouldStop))
                        engine.ReelEngine.Stop(stop.Reel.ReelNumber, stop.Reel.ReelIcons.ToList());
            });
        public ReelsAnimationBuilderComponent(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionSourceComponent reelsActionSourceComponent) { }
        /// <summary>
        /// Hook that takes the previous, current and next reel's start info. It returns false for
        /// any input unless a subclass overrides it.
        /// </summary>
        protected virtual bool ShouldBuildStartAnimationsForReel(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.EngineReelsStartAnimationDto engineReelsStartAnimationDto, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelStartAnimationInfo previousReelStartAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelStartAnimationInfo currentReelStartAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelStartAnimationInfo nextReelStartAnimationInfo) => default;
        /// <summary>
        /// Does the same for the stop info and returns false for any input as written.
        /// </summary>
        protected virtual bool ShouldBuildStopAnimationsForReel(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto engineReelsStopAnimationDto, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo previousReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo currentReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo nextReelStopAnimationInfo) => default;
    }
}

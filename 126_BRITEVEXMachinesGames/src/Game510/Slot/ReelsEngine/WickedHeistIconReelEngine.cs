/*
 * Swaps a custom render system into the reel engine and turns its scatter-anticipation drawing on
 * and off as the reels move. When a reel accelerates, a delayed continuation switches drawing on
 * 100 ms later. A braking direction change switches it on at once. When the last reel stops,
 * drawing is switched off and a stop counter is incremented. A delayed continuation compares that
 * counter with the value it captured, so a switch-on scheduled before the last stop never fires
 * after it.
 */
namespace BRITEVEX.Machines.Games.Game510.Slot.ReelsEngine
{
    using System.Threading.Tasks;
    using Monosyne;
    using global::ReelsEngine;
    using global::ReelsEngine.Systems;
    using SF.Common;
    using BRITEVEX.ReelsEngine;

    internal class WickedHeistIconReelEngine : ReelEngine
    {
        /// <summary>
        /// Delay in milliseconds, as passed to Task.Delay, between a reel accelerating and scatter
        /// anticipation being allowed to draw.
        /// </summary>
        private const int DelayBeforeDrawingScatter = 100;

        private readonly WickedHeistScatterIconDetector _iconDetector;
        private readonly ISlotComponents510Configuration _configuration;

        private WickedHeistUpdateRenderSystem _wickedHeistRenderSystem;

        /// <summary>
        /// Counts how many times the last reel has stopped. It is volatile because the delayed
        /// continuation in OnReelStart reads it after the handler has returned.
        /// </summary>
        private volatile int _lastReelStopCount;

        public WickedHeistIconReelEngine(
            Game game,
            IReelsIconsObject iconRenderObject,
            IReelsIconsObject animIconRenderObject,
            IIconModel iconModel,
            IReelsConfig config,
            IIconEnumerator iconEnumerator,
            WickedHeistScatterIconDetector iconDetector,
            ISlotComponents510Configuration configuration) :
                base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator)
        {
            _iconDetector = iconDetector;
            _configuration = configuration;
        }

        protected override void CreateSystems()
        {
            // The base call must run first, because it creates the acceleration, braking and
            // after-braking systems whose events are subscribed below.
            base.CreateSystems();

            _wickedHeistRenderSystem = new WickedHeistUpdateRenderSystem(
                    EntitiesEngine,
                    InternalConfig,
                    IconModel,
                    IconRenderObject,
                    AnimationIconRenderObject,
                    _configuration,
                    _iconDetector);

            // Replaces the render system the base created, so every later frame is drawn by the
            // scatter-aware system that the handlers here control.
            renderSystem = _wickedHeistRenderSystem;

            accelerationSystem.ReelAccelerated += OnReelStart;
            afterBrakingSystem.ReelStoped += OnReelStop;
            brakingSystem.DirectionChange += OnBounce;
        }

        private void OnBounce(int reelIndex)
        {
            _wickedHeistRenderSystem.IsScatterDrawable = true;
        }

        private void OnReelStop(int reelIndex)
        {
            // Only the highest reel index counts as the last stop. With 5 reels, only index 4
            // passes; stops of reels 0 to 3 leave the flag unchanged.
            if (reelIndex >= InternalConfig.ReelCount - 1)
            {
                _lastReelStopCount++;
                _wickedHeistRenderSystem.IsScatterDrawable = false;
            }
        }

        private void OnReelStart(int reelIndex)
        {
            // The flag is set on a continuation after the delay, unless the last reel has stopped
            // in the meantime.
            var stopCount = _lastReelStopCount;
            Task.Delay(DelayBeforeDrawingScatter).Then(() =>
            {
                // Example: a reel starts while the counter is 3, so 3 is captured. If the last
                // reel stops within 100 ms, the counter becomes 4, the values differ and the flag
                // stays off.
                if (stopCount == _lastReelStopCount)
                {
                    _wickedHeistRenderSystem.IsScatterDrawable = true;
                }
            });
        }
    }
}

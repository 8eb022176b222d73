// The feature-manager machines' reel engine component (BRITEVEX.Machines.Slots.Components.DefaultReelsEngine.DefaultReelEngineComponent),
// written from its callers (125's default feature-manager component set puts it in the reel engine component's place; the
// anticipation and feature components take it as the IReelEngineEvent beside it): the reel engine component, its engine's
// reel events raised as the one engine's (index 0), as the multi-engine reel engine component raises each engine's.
using System;
using Monosyne;
using BRITEVEX.Machines.Slots.Components.MultiEngine;

namespace BRITEVEX.Machines.Slots.Components.DefaultReelsEngine
{
    public class DefaultReelEngineComponent : ReelEngineComponent, IReelEngineEvent
    {
        private readonly EngineInfo _info = new EngineInfo(0);

        public DefaultReelEngineComponent(Game game) : base(game)
        {
        }

        public event Action<EngineInfo, int> ReelAccelerated;
        public event Action<EngineInfo, int> ReelDirectionChanged;
        public event Action<EngineInfo, int> ReelStopped;
        public event Action<EngineInfo> SlotsAccelerated;
        public event Action<EngineInfo> SlotsStopped;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            var engine = GameEnvironment.ReelEngine;
            engine.ReelAccelerated += reel => ReelAccelerated?.Invoke(_info, reel);
            engine.ReelDirectionChange += reel => ReelDirectionChanged?.Invoke(_info, reel);
            engine.ReelStoped += reel => ReelStopped?.Invoke(_info, reel);
            engine.SlotsAccelerated += () => SlotsAccelerated?.Invoke(_info);
            engine.SlotsStoped += () => SlotsStopped?.Invoke(_info);
        }
    }
}

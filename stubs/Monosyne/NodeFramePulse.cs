// Stand-in for the Monosyne engine's frame pulse of a node: the game's pulse as the node's timers and animations hear
// it, scaled by the node's own time scale, so a node's animations can be frozen (TimeScale 0) without the game's.
using System;
using System.Collections.Generic;

namespace Monosyne
{
    public class NodeFramePulse : IFramePulse
    {
        private readonly IFramePulse _source;
        private readonly Dictionary<Action<float>, Action<float>> _scaled = new Dictionary<Action<float>, Action<float>>();

        public NodeFramePulse(IFramePulse source)
        {
            _source = source;
        }

        public float TimeScale { get; set; } = 1f;

        private bool _stopped;

        /// <summary>The node is disposed: what listened on its pulse hears no more (as a node taken out of the scene), nor what
        /// starts listening afterwards (an animation whose start the game's pulse brings after the node is gone).</summary>
        public void Stop()
        {
            _stopped = true;
            foreach (var scaled in _scaled.Values)
                _source.FramePulsate -= scaled;
            _scaled.Clear();
        }

        public event Action<float> FramePulsate
        {
            add
            {
                if (value == null || _stopped || _scaled.ContainsKey(value))
                    return;
                Action<float> scaled = frameTimeMs => value(frameTimeMs * TimeScale);
                _scaled[value] = scaled;
                _source.FramePulsate += scaled;
            }
            remove
            {
                if (value == null || !_scaled.TryGetValue(value, out var scaled))
                    return;
                _scaled.Remove(value);
                _source.FramePulsate -= scaled;
            }
        }
    }
}

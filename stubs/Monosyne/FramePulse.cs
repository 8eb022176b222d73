// Stand-in for the Monosyne engine's frame pulse: raised once a frame on the game thread with the time since the
// previous frame, in milliseconds, scaled by the pulse's time scale (0 freezes what runs on it).
using System;

namespace Monosyne
{
    public interface IFramePulse
    {
        event Action<float> FramePulsate;

        /// <summary>The factor the frame time is multiplied by before the subscribers get it (1: real time, 0: frozen).</summary>
        float TimeScale { get; set; }
    }

    public class FramePulse : IFramePulse
    {
        public event Action<float> FramePulsate;

        public float TimeScale { get; set; } = 1f;

        /// <summary>One frame: every subscriber gets the frame time.</summary>
        public void Pulse(float frameTimeMs) => FramePulsate?.Invoke(frameTimeMs * TimeScale);
    }
}

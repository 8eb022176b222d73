// Stand-in for the Monosyne engine's frame pulse: raised once a frame on the game thread with the time since the
// previous frame, in milliseconds.
using System;

namespace Monosyne
{
    public interface IFramePulse
    {
        event Action<float> FramePulsate;
    }

    public class FramePulse : IFramePulse
    {
        public event Action<float> FramePulsate;

        /// <summary>One frame: every subscriber gets the frame time.</summary>
        public void Pulse(float frameTimeMs) => FramePulsate?.Invoke(frameTimeMs);
    }
}

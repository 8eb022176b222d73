// Stand-in for the Monosyne engine's scroll-to behaviour (Monosyne.Scene.V3.Widgets.InterpolateScrollToBehavior): a
// scroll to an offset plays its interval action over the frames (ChangePosition with each position), then raises
// ScrollFinished; with no frames to play on, it finishes at once.
using System;
using Monosyne.Actions.Interval;

namespace Monosyne.Scene.V3.Widgets
{
    public class InterpolateScrollToBehavior
    {
        private Vector2D _position;
        private IFramePulse _framePulse;

        public InterpolateScrollToBehavior()
        {
            Action.ValueChange += position =>
            {
                _position = position;
                ChangePosition?.Invoke(position);
            };
        }

        /// <summary>The action a scroll plays (its duration is the scroll's).</summary>
        public InterpolateIntervalAction<Vector2D> Action { get; } = new InterpolateIntervalAction<Vector2D>();

        public event Action<Vector2D> ChangePosition;

        public event Action ScrollFinished;

        /// <summary>Plays a scroll to the offset on the frames of the pulse given.</summary>
        public void Play(Vector2D offset, IFramePulse framePulse)
        {
            Stop();
            Action.StartValue = _position;
            Action.EndValue = offset;
            Action.Begin();
            if (framePulse == null)
            {
                Action.End();
                ScrollFinished?.Invoke();
                return;
            }
            _framePulse = framePulse;
            _framePulse.FramePulsate += Step;
        }

        private void Step(float frameTimeMs)
        {
            if (!Action.Step(frameTimeMs))
                return;
            Stop();
            ScrollFinished?.Invoke();
        }

        /// <summary>Stops a running scroll where it is (ScrollFinished is not raised).</summary>
        public void Cancel() => Stop();

        private void Stop()
        {
            if (_framePulse != null)
                _framePulse.FramePulsate -= Step;
            _framePulse = null;
        }
    }
}

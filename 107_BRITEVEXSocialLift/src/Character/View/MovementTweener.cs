/*
 * Moves a node's TransformModel.Position in a straight line from one point to another, one step
 * per frame pulse, and completes a task when the end is reached. Only one move runs at a time:
 * starting another unhooks the old tick and completes the old task.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Nito.AsyncEx;

namespace BRITEVEX.SocialLift.Character.View
{
    public class MovementTweener : IDisposable
    {
        /// <summary>
        /// Progress per tick is timeDiff / (distance × 8), so duration grows with distance. A
        /// 10-unit move finishes after timeDiff adds up to 80.
        /// </summary>
        private const int Speedfactor = 8;

        private float _animationTimeNormalized;
        private TaskCompletionSource _completion;
        private readonly IFramePulse _framePulse;
        private readonly AbstractNode _animationNode;
        private Vector2D _from;
        private Vector2D _to;
        private float _modifer;

        public MovementTweener(IFramePulse framePulse, AbstractNode animationNode)
        {
            _framePulse = framePulse;
            _animationNode = animationNode;
        }

        public Task Move(Vector2D from, Vector2D to)
        {
            // Unhooking before hooking keeps Animate attached once. TrySetResult is used because
            // the previous task may already be complete. A zero-length move gets an infinite rate,
            // so it finishes on the first tick that has a positive timeDiff.
            _framePulse.FramePulsate -= Animate;
            _completion?.TrySetResult();
            _modifer = 0;
            _from = from;
            _to = to;
            
            var distance = Math.Sqrt(Math.Pow(to.X - from.X, 2) + Math.Pow(to.Y - from.Y, 2));
            _animationTimeNormalized = (float) (1 / (distance * Speedfactor));

            _framePulse.FramePulsate += Animate;

            _completion = new TaskCompletionSource();
                return _completion.Task;
        }

        private void Animate(float timeDiff)
        {
            _modifer += _animationTimeNormalized * timeDiff;

            // Clamping to 1 before interpolating lands exactly on _to. For a move from (0,0) to
            // (10,0), the rate is 1/80, so after timeDiff 40 the modifier is 0.5 and the position
            // is (5,0).
            if (_modifer >= 1)
            {
                _modifer = 1;
                _framePulse.FramePulsate -= Animate;
                _completion.SetResult();
            }

            var position = _from + (_to - _from) * _modifer;

            _animationNode.TransformModel.Position = position;
        }

        public void Dispose()
        {
            _framePulse.FramePulsate -= Animate;
            // Completing the pending task lets awaiting callers continue after disposal instead of
            // waiting forever.
            _completion?.TrySetResult();
        }
    }
}

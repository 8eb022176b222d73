/*
 * One eased slide: it moves nodeOne's Y from its current value to a target with a quintic ease in
 * and out. nodeTwo keeps the vertical gap it had to nodeOne at construction. MoveNext steps the
 * tween by dt and moves both nodes. Once the tween stops, MoveNext completes AnimatingTask and
 * returns true.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.TinyTween;

namespace BRITEVEX.Clans.Arena.Utils.Animation
{
    public class VerticalSlideTweener
    {
        public delegate VerticalSlideTweener Factory(
            AbstractNode nodeOne, 
            AbstractNode nodeTwo, 
            float target,
            float duration);
        
        private readonly AbstractNode _nodeOne;
        private readonly AbstractNode _nodeTwo;
        private readonly FloatTween _tween;
        private readonly TaskCompletionSource<Unit> _completionSource = new TaskCompletionSource<Unit>();
        /// <summary>
        /// nodeOne's Y minus nodeTwo's Y, taken once at construction. Keeping this gap fixed makes
        /// the two nodes move as a pair.
        /// </summary>
        private readonly float _distanceY;

        public VerticalSlideTweener(
            AbstractNode nodeOne, 
            AbstractNode nodeTwo, 
            float target, 
            float duration)
        {
            _nodeOne = nodeOne;
            _nodeTwo = nodeTwo;

            var initial = nodeOne.TransformModel.PositionY;
            _distanceY = initial - nodeTwo.TransformModel.PositionY;

            _tween = new FloatTween();
            _tween.Start(initial, target, duration, ScaleFuncs.QuinticEaseInOut);
        }

        public Task AnimatingTask => _completionSource.Task;

        /// <summary>
        /// Callers must drop the tweener once this returns true, as VerticalSlideAnimator does. On
        /// a later call SetResult would throw, because a TaskCompletionSource can only be completed
        /// once.
        /// </summary>
        public bool MoveNext(float dt)
        {
            _tween.Update(dt);

            if (_tween.State == TweenState.Stopped)
            {
                _completionSource.SetResult(Unit.Nothing);
            }
            else
            {
                var newPosition = new Vector2D(_nodeOne.TransformModel.PositionX, _tween.CurrentValue);

                _nodeOne.TransformModel.Position = newPosition;
                // Subtracting the stored gap keeps nodeTwo offset by the same amount. With a gap
                // of -50, nodeTwo stays 50 below nodeOne in Y.
                _nodeTwo.TransformModel.Position = new Vector2D(newPosition.X, newPosition.Y - _distanceY);
            }

            return AnimatingTask.IsCompleted;
        }
    }
}

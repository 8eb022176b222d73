/*
 * Moves two nodes horizontally as one pair. A quintic ease-in-out tween eases the first node's X
 * from its start to a target, and the second node keeps its initial distance from the first.
 * MoveNext must be called once per frame and not again after it returns true, since completing the
 * task a second time would throw.
 */
using System.Threading.Tasks;

using SF.Common.TinyTween;

using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.Clans.Arena.Utils.Animation
{
	public class HorizontalSlideTweener
	{
		public delegate HorizontalSlideTweener Factory(AbstractNode nodeOne, AbstractNode nodeTwo, float target, float duration);

		private readonly AbstractNode _nodeOne;
		private readonly AbstractNode _nodeTwo;

		private readonly TaskCompletionSource<Unit> _completionSource;
		private readonly FloatTween _tween;
		private readonly float _distanceX;

		public HorizontalSlideTweener(AbstractNode nodeOne, AbstractNode nodeTwo, float target, float duration)
		{
			_completionSource = new TaskCompletionSource<Unit>();
			_nodeOne = nodeOne;
			_nodeTwo = nodeTwo;
			var start = nodeOne.TransformModel.PositionX;
			// Example: nodeOne at 100 and nodeTwo at 150 give -50, so each frame places nodeTwo at
			// posX + 50.
			_distanceX = start - nodeTwo.TransformModel.PositionX;
			_tween = new FloatTween();
			_tween.Start(start, target, duration, ScaleFuncs.QuinticEaseInOut);
		}

		public Task AnimatingTask => _completionSource.Task;

		public bool MoveNext(float dt)
		{
			_tween.Update(dt);

			// On the frame the tween stops, only the task is completed and the nodes are not moved
			// again.
			if (_tween.State == TweenState.Stopped)
				_completionSource.SetResult(Unit.Nothing);
			else
			{
				var posX = _tween.CurrentValue;
				var vector2D = new Vector2D(posX, _nodeOne.TransformModel.PositionY);
				_nodeOne.TransformModel.Position = vector2D;
                // nodeTwo also takes nodeOne's Y, not its own.
                _nodeTwo.TransformModel.Position = new Vector2D(vector2D.X - _distanceX, vector2D.Y);
			}

			return AnimatingTask.IsCompleted;
		}
	}
}

/*
 * Slides two scene nodes sideways together and returns a Task for each slide that completes when
 * the slide ends. Left and Right first place the second node flush beside the first. The injected
 * factory then builds a HorizontalSlideTweener, which is kept in a list. Nothing moves until
 * WithFramePulse attaches a frame source; each pulse then advances every pending tweener and drops
 * the ones that finished.
 */
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using XLog;

namespace BRITEVEX.Clans.Arena.Utils.Animation
{
	public class HorizontalSlideAnimator : IDisposable
	{
		private readonly List<HorizontalSlideTweener> _animations = new List<HorizontalSlideTweener>();
		private readonly HorizontalSlideTweener.Factory _animationFactory;

		private IFramePulse _framePulse;
		/// <summary>
		/// Passed as the duration to every tweener this class creates.
		/// </summary>
		private const float DurationMs = 1000;

		public HorizontalSlideAnimator(HorizontalSlideTweener.Factory animationFactory)
		{
			_animationFactory = animationFactory;
		}

		/// <summary>
		/// Calls Dispose first, so calling this again detaches from the previously attached pulse
		/// before subscribing to the new one.
		/// </summary>
		public HorizontalSlideAnimator WithFramePulse(IFramePulse framePulse)
		{
			Dispose();

			_framePulse = framePulse;
			_framePulse.FramePulsate += OnFramePulsate;
			return this;
		}

		/// <summary>
		/// Example: nodeOne at x=100 with width 50 puts nodeTwo at 150. nodeOne then slides to 50,
		/// and nodeTwo keeps its offset and ends at 100.
		/// </summary>
		public Task Left(AbstractNode nodeOne, AbstractNode nodeTwo)
		{
            nodeTwo.TransformModel.Position = new Vector2D(nodeOne.TransformModel.PositionX + nodeOne.BoundingRect.Width,
															nodeOne.TransformModel.PositionY);
            return CreateAndStartAnimation(nodeOne, nodeTwo, nodeOne.TransformModel.PositionX - nodeOne.BoundingRect.Width);
		}

		/// <summary>
		/// Mirror of Left: nodeTwo starts one width to the left, and both nodes move right by that
		/// width.
		/// </summary>
		public Task Right(AbstractNode nodeOne, AbstractNode nodeTwo)
		{
            nodeTwo.TransformModel.Position = new Vector2D(nodeOne.TransformModel.PositionX - nodeOne.BoundingRect.Width,
															nodeOne.TransformModel.PositionY);
            return CreateAndStartAnimation(nodeOne, nodeTwo, nodeOne.TransformModel.PositionX + nodeOne.BoundingRect.Width);
		}

		private void OnFramePulsate(float dt)
		{
			if (_animations.Count == 0) return;

			// Iterates over a copy because finished tweeners are removed from the list inside the
			// loop.
			foreach (HorizontalSlideTweener animation in _animations.ToArray())
			{
				if (animation.MoveNext(dt))
					_animations.Remove(animation);
			}
		}

		private Task CreateAndStartAnimation(AbstractNode nodeOne, AbstractNode nodeTwo, Single target)
		{
			var animation = _animationFactory(nodeOne, nodeTwo, target, DurationMs);

			_animations.Add(animation);

			return animation.AnimatingTask;
		}

		public void Dispose()
		{
			if (_framePulse != null)
				_framePulse.FramePulsate -= OnFramePulsate;
		}
	}
}

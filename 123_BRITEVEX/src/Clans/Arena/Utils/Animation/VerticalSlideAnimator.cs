/*
 * Slides two nodes together vertically by one height of nodeOne, with tweens advanced on each
 * frame pulse. Up and Down first place nodeTwo directly below or above nodeOne. They then start a
 * tween that moves nodeOne by its own height, with nodeTwo following at a fixed offset, and return
 * a Task that completes when the tween stops. Tweens advance only after WithFramePulse has
 * subscribed to a pulse source. Finished tweens are dropped on the frame they report completion.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.Clans.Arena.Utils.Animation
{
    public class VerticalSlideAnimator : IDisposable
    {
        private readonly VerticalSlideTweener.Factory _animationFactory;
        private IFramePulse _framePulse;
        
        /// <summary>
        /// Passed as the duration of every tween this animator creates.
        /// </summary>
        private const float DurationMs = 1000;
        
        /// <summary>
        /// The tweens still running. Each one is removed on the frame its MoveNext returns true.
        /// </summary>
        private readonly List<VerticalSlideTweener> _animations = new List<VerticalSlideTweener>();

        public VerticalSlideAnimator(VerticalSlideTweener.Factory animationFactory)
        {
            _animationFactory = animationFactory;
        }

        /// <summary>
        /// Calls Dispose first to unsubscribe from any earlier pulse source, so OnFramePulsate is
        /// never attached twice when the source is replaced.
        /// </summary>
        public VerticalSlideAnimator WithFramePulse(IFramePulse framePulse)
        {
            Dispose();
            
            _framePulse = framePulse;
            _framePulse.FramePulsate += OnFramePulsate;

            return this;
        }

        public Task Up(AbstractNode nodeOne, AbstractNode nodeTwo)
        {
            // For example, nodeOne at Y 100 with height 50 places nodeTwo at Y 150, and the target
            // is 50. The pair then slides until nodeTwo sits about where nodeOne started.
            nodeTwo.TransformModel.Position = new Vector2D(nodeOne.TransformModel.PositionX, nodeOne.TransformModel.PositionY + nodeOne.BoundingRect.Height);
            return CreateAndStartAnimation(
                nodeOne, 
                nodeTwo, 
                nodeOne.TransformModel.PositionY - nodeOne.BoundingRect.Height);
        }

        /// <summary>
        /// The mirror of Up. With nodeOne at Y 100 and height 50, nodeTwo is placed at Y 50 and
        /// nodeOne slides toward 150.
        /// </summary>
        public Task Down(AbstractNode nodeOne, AbstractNode nodeTwo)
        {
            nodeTwo.TransformModel.Position = new Vector2D(nodeOne.TransformModel.PositionX, nodeOne.TransformModel.PositionY - nodeOne.BoundingRect.Height);
            return CreateAndStartAnimation(
                nodeOne, 
                nodeTwo, 
                nodeOne.TransformModel.PositionY + nodeOne.BoundingRect.Height);
        }

        /// <summary>
        /// Swaps the two nodes' positions at once, hides nodeOne and shows nodeTwo.
        /// </summary>
        public void SwitchHolderWithoutAnimation(AbstractNode nodeOne, AbstractNode nodeTwo)
        {
            var nodeOnePosition = nodeOne.TransformModel.Position;
            nodeOne.TransformModel.Position = nodeTwo.TransformModel.Position;
            nodeOne.Visible = false;
            
            nodeTwo.Visible = true;
            nodeTwo.TransformModel.Position = nodeOnePosition;
        }

        private void OnFramePulsate(float dt)
        {
            if (_animations.Count == 0)
            {
                return;
            }

            // Iterates over a copy, because finished tweens are removed from the list inside the
            // loop.
            foreach (var animation in _animations.ToArray())
            {
                var animationEnded = animation.MoveNext(dt);

                if (animationEnded)
                {
                    _animations.Remove(animation);
                }
            }
        }
        
        private Task CreateAndStartAnimation(AbstractNode nodeOne, AbstractNode nodeTwo, float target)
        {
            var animation = _animationFactory.Invoke(nodeOne, nodeTwo, target, DurationMs);
            _animations.Add(animation);
            
            return animation.AnimatingTask;
        }

        /// <summary>
        /// Only unsubscribes from the pulse source. Tweens still in the list stay there and stop
        /// advancing.
        /// </summary>
        public void Dispose()
        {
            if (_framePulse != null)
            {
                _framePulse.FramePulsate -= OnFramePulsate;
            }
        }
    }
}

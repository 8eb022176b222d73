/*
 * A scripted horizontal scroll of a ScrollAreaNode toward a clamped target X. The owner calls
 * UpdateFrame once per frame. Subclasses move the offset in Update and call Finish, which snaps
 * the offset to the limit and marks the scenario done. From then on each UpdateFrame raises
 * Finished.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;

namespace BRITEVEX.Saga.Tutorial.Scenario
{
    public abstract class SagaTutorialScrollingScenarioBase : IDisposable
    {
        protected const float ScrollOffsetDelta = 30f;

        protected readonly float _limitScrollingPositionX;
        protected ScrollAreaNode _scrollAreaNode;

        private bool _isScenarioFinished;

        protected internal event Action Finished = delegate { };

        protected SagaTutorialScrollingScenarioBase(ScrollAreaNode scrollAreaNode, float itemPositionX)
        {
            _scrollAreaNode = scrollAreaNode;
            // The target is clamped between 0 and the widest offset that still fills the view:
            // content 1000 wide, view 400 and item 800 gives 600.
            _limitScrollingPositionX = MathHelper.Clamp(itemPositionX, 0f, _scrollAreaNode.ContentSize.Width - _scrollAreaNode.BoundingRect.Width);
        }

        public void UpdateFrame()
        {
            // Finished is raised on every call after finishing, not once, so the owner must stop
            // calling or unsubscribe after the first one.
            if (_isScenarioFinished)
            {
                Finished();
            }
            else
            {
                Update();
            }
        }

        protected abstract void Update();

        protected void Finish()
        {
            SetContentOffset(_limitScrollingPositionX);
            _isScenarioFinished = true;
        }

        internal void SetContentOffset(float offset)
        {
            _scrollAreaNode.ContentOffset = new Vector2D(offset, 0);
        }

        /// <summary>
        /// Only drops the node reference. UpdateFrame must not be called afterwards while
        /// unfinished, since Update reads _scrollAreaNode.
        /// </summary>
        public void Dispose()
        {
            _scrollAreaNode = null;
        }
    }
}

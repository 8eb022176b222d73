/*
 * Scrolls content forward by raising ContentOffset.X 30 per Update. A step that would reach or
 * pass the limit finishes at the limit instead: from 0 with limit 50, it goes 30, then 60 ≥ 50
 * finishes at 50.
 */
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Saga.Tutorial.Scenario
{
    public class SagaTutorialForwardScrollingScenario : SagaTutorialScrollingScenarioBase
    {
        public SagaTutorialForwardScrollingScenario(ScrollAreaNode scrollAreaNode, float itemPositionX) : base(scrollAreaNode, itemPositionX)
        {
        }

        protected override void Update()
        {
            var position = _scrollAreaNode.ContentOffset.X + ScrollOffsetDelta;
            if (position >= _limitScrollingPositionX)
            {
                Finish();
            }
            else
            {
                SetContentOffset(position);
            }
        }
    }
}

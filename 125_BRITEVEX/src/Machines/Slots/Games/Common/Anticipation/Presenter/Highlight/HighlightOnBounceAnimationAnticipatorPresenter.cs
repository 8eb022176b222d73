/*
 * Runs the shared highlight show-and-hide comparison only when a reel changes direction, which is
 * the bounce. The appear and stop triggers do nothing.
 */
using System;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Highlight
{
    public class HighlightOnBounceAnimationAnticipatorPresenter : HighlightAnimationAnticipatorPresenterBase
    {
        public HighlightOnBounceAnimationAnticipatorPresenter(int[] anticipatorsIds = null, string[] reelPattern = null, bool isBackGroundOrintation = false) 
            : base(anticipatorsIds, reelPattern, isBackGroundOrintation)
        {
        }

        protected override void GetAnimByReel(
            int gameFieldIndex,
            int reelIndex,
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext,
            ReelEventTrigger reelEventTrigger)
        {
            // No action is returned; the highlight changes happen through the base Show and Hide
            // calls made inside GetAnimByReelInternal.
            switch (reelEventTrigger)
            {
                case ReelEventTrigger.ReelDirectionChange:
                    GetAnimByReelInternal(gameFieldIndex, reelIndex, featureBuilderViewInfo, actionFeatureContext);
                    break;

                case ReelEventTrigger.ReelAppear:
                case ReelEventTrigger.ReelStoped:
                    break;

                // Any trigger other than the three listed throws, so a new ReelEventTrigger value
                // must be added to this switch before this presenter receives it.
                default:
                    throw new ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }
    }
}

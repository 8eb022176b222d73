/*
 * Runs the shared highlight show-and-hide comparison only when a reel enters view. Stop and
 * direction-change triggers are ignored, so the highlight is set as the reel appears rather than
 * when it settles.
 */
using System;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Highlight
{
    public class HighlightOnEnteringViewAnimationAnticipatorPresenter : HighlightAnimationAnticipatorPresenterBase
    {
        public HighlightOnEnteringViewAnimationAnticipatorPresenter(int[] anticipatorsIds = null, string[] reelPattern = null, bool isBackGroundOrintation = false) 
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
            // Each presenter reacts to exactly one trigger. Choosing a different one changes when
            // the highlight appears, not which highlight is used.
            switch (reelEventTrigger)
            {
                case ReelEventTrigger.ReelStoped:
                case ReelEventTrigger.ReelDirectionChange:
                    break;

                case ReelEventTrigger.ReelAppear:
                    GetAnimByReelInternal(gameFieldIndex, reelIndex, featureBuilderViewInfo, actionFeatureContext);
                    break;

                // An unlisted trigger value throws ArgumentException instead of being ignored, so
                // a misconfigured trigger fails loudly.
                default:
                    throw new ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }
    }
}

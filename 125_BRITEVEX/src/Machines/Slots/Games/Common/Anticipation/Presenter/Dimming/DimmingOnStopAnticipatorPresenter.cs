/*
 * Dims reels once a reel stops: only the ReelStoped trigger runs the shared dimming check, and the
 * base EndAnim turns dimming off again.
 */
using EventBus;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Dimming
{
    public class DimmingOnStopAnticipatorPresenter : DimmingAnticipatorPresenterBase
    {
        public DimmingOnStopAnticipatorPresenter(int[] anticipatorsIds = null) : base(anticipatorsIds)
        {
        }

        public override AbstractIntervalAction EachReelAnim(int gameFieldIndex, int stoppedReelIndex, IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext, ReelEventTrigger reelEventTrigger, IEventBusPublisher eventBusPublisher)
        {
            // ReelDirectionChange and ReelAppear give an empty action. Any other trigger, such as
            // ReelBounce, throws ArgumentException, unlike the bounce presenter, which treats
            // ReelBounce as its trigger.
            switch (reelEventTrigger)
            {
                case ReelEventTrigger.ReelStoped:
                    {
                        return EachReelAnimInternal(gameFieldIndex, stoppedReelIndex, featureBuilderViewInfo, actionFeatureContext, eventBusPublisher);
                    }
                case ReelEventTrigger.ReelDirectionChange:
                case ReelEventTrigger.ReelAppear:
                    {
                        return new EmptyIntervalAction();
                    }
                default:
                    throw new ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }
    }
}

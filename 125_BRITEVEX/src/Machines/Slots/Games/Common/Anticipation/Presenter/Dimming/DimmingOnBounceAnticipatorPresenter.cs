/*
 * Dims reels when a reel bounces: only the ReelBounce trigger runs the shared dimming check, and
 * the base EndAnim turns dimming off again.
 */
using EventBus;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Dimming
{
    public class DimmingOnBounceAnticipatorPresenter : DimmingAnticipatorPresenterBase
    {
        public DimmingOnBounceAnticipatorPresenter(int[] anticipatorsIds = null) : base(anticipatorsIds)
        {
        }

        public override AbstractIntervalAction EachReelAnim(int gameFieldIndex, int stoppedReelIndex, IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext, ReelEventTrigger reelEventTrigger, IEventBusPublisher eventBusPublisher)
        {
            // ReelDirectionChange and ReelStoped give an empty action. Any other trigger, such as
            // ReelAppear, throws ArgumentException, so this presenter must only receive these
            // three.
            switch (reelEventTrigger)
            {
                case ReelEventTrigger.ReelBounce:
                    return EachReelAnimInternal(gameFieldIndex, stoppedReelIndex, featureBuilderViewInfo, actionFeatureContext, eventBusPublisher);
                case ReelEventTrigger.ReelDirectionChange:
                case ReelEventTrigger.ReelStoped:
                    return new EmptyIntervalAction();
                default:
                    throw new ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }
    }
}

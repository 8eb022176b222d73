/*
 * Flashes a reel's featured icons as the reel enters view. Stop and direction-change triggers
 * return a zero-length empty action, and all constructor settings go unchanged to the base
 * presenter.
 */
using System;
using EventBus;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink
{
    public class TwinkOnEnteringViewAnticipatorReelPresenter : TwinkAnticipatorReelPresenterBase
    {
        public TwinkOnEnteringViewAnticipatorReelPresenter(
            string anticipatorPattern = @"twink_reel_{2}_iconid_{3}", 
            int[] anticipatorsIds = null, 
            bool isWithVibration = false) 
            : 
            base(anticipatorPattern, anticipatorsIds, isWithVibration)
        {
        }

        /// <summary>
        /// The twink actions come from EachReelAnimInternal. With no presenter, or with no matching
        /// icons, no icon flashes.
        /// </summary>
        public override AbstractIntervalAction EachReelAnim(
            int gameFieldIndex,
            int stoppedReelIndex,
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext,
            ReelEventTrigger reelEventTrigger,
            IEventBusPublisher eventBusPublisher)
        {
            // Only ReelAppear reaches the shared code, so the flash starts as the reel comes into
            // view, before it bounces or stops.
            switch (reelEventTrigger)
            {
                case ReelEventTrigger.ReelStoped:
                case ReelEventTrigger.ReelDirectionChange:
                    return new EmptyIntervalAction(0f);

                case ReelEventTrigger.ReelAppear:
                    return EachReelAnimInternal(gameFieldIndex, stoppedReelIndex, featureBuilderViewInfo, actionFeatureContext, eventBusPublisher);

                // Any trigger outside the three listed throws ArgumentException.
                default:
                    throw new ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }
    }
}

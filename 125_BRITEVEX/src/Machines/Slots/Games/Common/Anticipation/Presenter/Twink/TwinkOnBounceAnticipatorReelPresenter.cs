/*
 * Flashes the featured icons of a reel when it changes direction, which is the bounce. It returns
 * a zero-length empty action for appear and stop triggers. The pattern, anticipator filter and
 * vibration flag go to the base presenter; the excluded-reel list is kept as a property.
 */
using System;
using EventBus;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink
{
    public class TwinkOnBounceAnticipatorReelPresenter : TwinkAnticipatorReelPresenterBase
    {
        /// <summary>
        /// reelIndecesExcludedFromPresentation (466: null) is a form the machines call; every reel's bounce flashes whatever it
        /// says: it is stored only (nothing reads it).
        /// </summary>
        public TwinkOnBounceAnticipatorReelPresenter(string anticipatorPattern = @"twink_reel_{2}_iconid_{3}", int[] anticipatorsIds = null, bool isWithVibration = false, int[] reelIndecesExcludedFromPresentation = null)
            : base(anticipatorPattern, anticipatorsIds, isWithVibration)
        {
            ReelIndecesExcludedFromPresentation = reelIndecesExcludedFromPresentation;
        }

        public int[] ReelIndecesExcludedFromPresentation { get; }

        /// <summary>
        /// The reel index from the bounce event selects both the event and its state in each
        /// anticipator list inside EachReelAnimInternal.
        /// </summary>
        public override AbstractIntervalAction EachReelAnim(
            int gameFieldIndex,
            int stoppedReelIndex,
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext,
            ReelEventTrigger reelEventTrigger,
            IEventBusPublisher eventBusPublisher)
        {
            switch (reelEventTrigger)
            {
                // Only the bounce leads into the shared twink code, so each icon flashes as its
                // reel reverses rather than when it settles.
                case ReelEventTrigger.ReelDirectionChange:
                    return EachReelAnimInternal(gameFieldIndex, stoppedReelIndex, featureBuilderViewInfo, actionFeatureContext, eventBusPublisher);

                case ReelEventTrigger.ReelAppear:
                case ReelEventTrigger.ReelStoped:
                    // Returned instead of null so that the caller can always add the result to a
                    // sequence.
                    return new EmptyIntervalAction(0f);

                // Unlisted trigger values throw ArgumentException instead of producing no
                // animation.
                default:
                    throw new ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }
    }
}

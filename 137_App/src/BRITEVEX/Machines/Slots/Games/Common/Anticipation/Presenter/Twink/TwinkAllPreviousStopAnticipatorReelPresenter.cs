// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink.TwinkAllPreviousStopAnticipatorReelPresenter is used here but not held by this program.
// Twink variant that flashes when a reel stops, on that reel and on every reel stopped before it; appearing and
// direction changes flash nothing.
using System;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using EventBus;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink
{
    public partial class TwinkAllPreviousStopAnticipatorReelPresenter : TwinkAnticipatorReelPresenterBase
    {
        public TwinkAllPreviousStopAnticipatorReelPresenter(string anticipatorPattern = @"twink_reel_{2}_iconid_{3}", int[] anticipatorsIds = null,
            bool isWithVibration = false)
            : base(anticipatorPattern, anticipatorsIds, isWithVibration)
        {
        }

        public override AbstractIntervalAction EachReelAnim(int gameFieldIndex, int stoppedReelIndex, IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext, ReelEventTrigger reelEventTrigger, IEventBusPublisher eventBusPublisher)
        {
            switch (reelEventTrigger)
            {
                case ReelEventTrigger.ReelStoped:
                    return new ParallelInterval(Enumerable.Range(0, stoppedReelIndex + 1)
                        .Select(reel => EachReelAnimInternal(gameFieldIndex, reel, featureBuilderViewInfo, actionFeatureContext, eventBusPublisher)));

                case ReelEventTrigger.ReelDirectionChange:
                case ReelEventTrigger.ReelAppear:
                    return new EmptyIntervalAction(0f);

                default:
                    throw new ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }
    }
}

using System;
using EventBus;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink
{
    /// <summary>
    /// Twink variant that flashes when a reel stops, on that reel and on every reel stopped before it in the spin (the
    /// twink of each, together). Other reel events give an empty action; an unknown one is a configuration error.
    /// </summary>
    public class TwinkAllPreviousStopAnticipatorReelPresenter : TwinkAnticipatorReelPresenterBase
    {
        public TwinkAllPreviousStopAnticipatorReelPresenter(string anticipatorPattern = @"twink_reel_{2}_iconid_{3}", int[] anticipatorsIds = null,
            bool isWithVibration = false)
            : base(anticipatorPattern, anticipatorsIds, isWithVibration)
        {
        }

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
                case ReelEventTrigger.ReelStoped:
                    var action = ParallelActionBuilder.CreateActionBuilder();
                    for (var reel = 0; reel <= stoppedReelIndex; reel++)
                        action.Add(EachReelAnimInternal(gameFieldIndex, reel, featureBuilderViewInfo, actionFeatureContext, eventBusPublisher));
                    return action.Build();

                case ReelEventTrigger.ReelDirectionChange:
                case ReelEventTrigger.ReelAppear:
                    return new EmptyIntervalAction(0f);

                default:
                    throw new ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }
    }
}

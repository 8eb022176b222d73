/*
 * Plays the order-based stop sound only when a reel changes direction. For the appear and stop
 * triggers it returns a zero-length empty action, so callers receive an action to sequence in
 * every handled case.
 */
using System;
using EventBus;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound
{
    public class StoppedOrderReelSoundOnBounceAnticipatorPresenter : StoppedOrderReelSoundAnticipatorPresenterBase
    {
        /// <summary>playOnAnticipation: 491's flag (the sound also while the anticipation runs); stored only: nothing reads it.</summary>
        public StoppedOrderReelSoundOnBounceAnticipatorPresenter(int[] anticipatorsIds, bool isWithVibration = true, bool playOnAnticipation = false) : base(anticipatorsIds, isWithVibration)
        {
            PlayOnAnticipation = playOnAnticipation;
        }

        public bool PlayOnAnticipation { get; }

        /// <summary>
        /// Only ReelDirectionChange reaches the shared sound code. The reel index is passed as
        /// given, and GetOrderIndex counts from that reel downwards.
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
                case ReelEventTrigger.ReelDirectionChange:
                    return EachReelAnimInternal(gameFieldIndex, stoppedReelIndex, featureBuilderViewInfo, actionFeatureContext, eventBusPublisher);

                case ReelEventTrigger.ReelAppear:
                case ReelEventTrigger.ReelStoped:
                    // A zero-length action lets the caller add the result to a series or parallel
                    // group without checking for null.
                    return new EmptyIntervalAction(0f);

                // Any other trigger value throws ArgumentException, so new triggers must be mapped
                // here before they are raised.
                default:
                    throw new System.ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }
    }
}

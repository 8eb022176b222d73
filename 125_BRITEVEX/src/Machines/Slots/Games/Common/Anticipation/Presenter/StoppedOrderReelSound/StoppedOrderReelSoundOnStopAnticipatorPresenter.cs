/*
 * Plays the order-based stop sound only when a reel stops, and returns a zero-length empty action
 * for appear and direction-change triggers. The vibration flag is handed to the base presenter;
 * the extra flag is kept only as a property.
 */
using System;
using EventBus;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound
{
    public class StoppedOrderReelSoundOnStopAnticipatorPresenter : StoppedOrderReelSoundAnticipatorPresenterBase
    {
        /// <summary>
        /// isPlayAnticipationForWin (434: true) is a form the machines call; the stop sound plays on each stopped reel whatever it
        /// says: it is stored only (nothing reads it).
        /// </summary>
        public StoppedOrderReelSoundOnStopAnticipatorPresenter(int[] anticipatorsIds, bool isWithVibration = true, bool isPlayAnticipationForWin = false) : base(anticipatorsIds, isWithVibration)
        {
            IsPlayAnticipationForWin = isPlayAnticipationForWin;
        }

        public bool IsPlayAnticipationForWin { get; }

        /// <summary>
        /// The stopped reel's index goes into EachReelAnimInternal, and from there into the order
        /// lookup that picks which numbered sound plays.
        /// </summary>
        public override AbstractIntervalAction EachReelAnim(
            int gameFieldIndex,
            int stoppedReelIndex,
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext,
            ReelEventTrigger reelEventTrigger,
            IEventBusPublisher eventBusPublisher)
        {
            // Only ReelStoped starts the sound, so the order index counts reels as they settle
            // rather than as they bounce or appear.
            switch (reelEventTrigger)
            {
                case ReelEventTrigger.ReelStoped:
                    return EachReelAnimInternal(gameFieldIndex, stoppedReelIndex, featureBuilderViewInfo, actionFeatureContext, eventBusPublisher);

                case ReelEventTrigger.ReelDirectionChange:
                case ReelEventTrigger.ReelAppear:
                    // Returned instead of null so that the result can always be added to an action
                    // sequence.
                    return new EmptyIntervalAction(0f);

                // Unlisted trigger values throw ArgumentException.
                default:
                    throw new System.ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }
    }
}

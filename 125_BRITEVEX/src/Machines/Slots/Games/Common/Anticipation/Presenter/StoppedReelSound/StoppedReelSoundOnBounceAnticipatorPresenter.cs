/*
 * Plays the per-reel stop sound when a reel changes direction. It returns a zero-length empty
 * action for the appear and stop triggers.
 */
using System;
using EventBus;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound
{
    public class StoppedReelSoundOnBounceAnticipatorPresenter : StoppedReelSoundAnticipatorPresenterBase
    {
        public StoppedReelSoundOnBounceAnticipatorPresenter(int[] anticipatorsIds) : base(anticipatorsIds)
        {
        }

        /// <summary>The form 510 calls: the machine's one anticipator (id 0), as the others pass new int[1].</summary>
        public StoppedReelSoundOnBounceAnticipatorPresenter() : this(new int[1])
        {
        }

        /// <summary>
        /// The reel index passed here is the key into the sound map, so a sound set for reel 3
        /// plays on reel 3's bounce.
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
                // Only direction change reaches the shared sound code. Moving this case to another
                // trigger changes when the sound plays, not which sound is chosen.
                case ReelEventTrigger.ReelDirectionChange:
                    return EachReelAnimInternal(gameFieldIndex, stoppedReelIndex, featureBuilderViewInfo, actionFeatureContext, eventBusPublisher);

                case ReelEventTrigger.ReelAppear:
                case ReelEventTrigger.ReelStoped:
                    // A zero-length action keeps the caller's sequence intact when nothing should
                    // play.
                    return new EmptyIntervalAction(0f);

                // Any other trigger throws ArgumentException rather than being ignored.
                default:
                    throw new System.ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }
    }
}

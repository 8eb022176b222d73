/*
 * Decides, for each stopped reel, which UFO anticipation events to publish on the AlienFarmers
 * channel alongside the base twink animation. EachReelAnim routes reel stops to
 * EachReelWithUfoAnimInternal. That method reads the first anticipation event list of the current
 * feature and checks IsAnticipation and ShouldPlayUfoIntroAnimation. The anticipationActivated
 * field is kept across reel stops and is reset at reel 0, after reel 4 and when anticipation ends.
 * It makes the presenter publish Started once, then a With or Without Lightning event per reel,
 * then Finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.MAAS.Machines.Components.FarmInvaders
{
    public class TwinkAllPreviousUFOStopAnticipatorReelPresenter : TwinkAllPreviousStopAnticipatorReelPresenter
    {
        /// <summary>
        /// True from the reel where AnticipationStarted is published until the anticipation is
        /// deactivated or reel 4 stops.
        /// </summary>
        private bool anticipationActivated;

        public TwinkAllPreviousUFOStopAnticipatorReelPresenter(string anticipatorPattern = "twink_reel_{2}_iconid_{3}",
            int[] anticipatorsIds = null, bool isWithVibration = false)
            : base(anticipatorPattern, anticipatorsIds, isWithVibration)
        {
            anticipationActivated = false;
        }

        public override AbstractIntervalAction EachReelAnim(int gameFieldIndex, int stoppedReelIndex,
            IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext,
            ReelEventTrigger reelEventTrigger, IEventBusPublisher eventBusPublisher)
        {
            switch (reelEventTrigger)
            {
                case ReelEventTrigger.ReelDirectionChange:
                    return new EmptyIntervalAction();
                case ReelEventTrigger.ReelStoped:
                    return EachReelWithUfoAnimInternal(gameFieldIndex, stoppedReelIndex, featureBuilderViewInfo,
                        actionFeatureContext, eventBusPublisher);
                default:
                    // Any trigger other than a direction change or a stop is treated as a
                    // configuration error.
                    throw new ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
        }

        private AbstractIntervalAction EachReelWithUfoAnimInternal(int gameFieldIndex, int stoppedReelIndex,
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext,
            IEventBusPublisher eventBusPublisher)
        {
            // Entry i of this list is read through States[i], so each reel is paired with its own
            // state.
            var anticipationEvent = ((AnticipationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto).AnticipationEventsOriginList
                .FirstOrDefault();
            if (anticipationEvent == null || !IsAnticipation(anticipationEvent))
            {
                anticipationActivated = false;
                return new EmptyIntervalAction();
            }

            // Clears state left over from a previous spin when the first reel stops.
            if (stoppedReelIndex == 0)
            {
                anticipationActivated = false;
            }
            
            var action = ParallelActionBuilder.CreateActionBuilder();

            var shouldPlayUfoIntroAnimation = ShouldPlayUfoIntroAnimation(anticipationEvent, stoppedReelIndex);

            if (anticipationActivated || shouldPlayUfoIntroAnimation)
            {
                // The base twink animation plays only while the UFO anticipation is running or on
                // the reel that starts it.
                var animation = EachReelAnimInternal(gameFieldIndex, stoppedReelIndex, featureBuilderViewInfo,
                    actionFeatureContext, eventBusPublisher);
                action.Add(animation);
            }
       
            var animatorState = anticipationEvent[stoppedReelIndex].States[stoppedReelIndex];
            var isDeactivate = animatorState.LowLevelData.IsDeactivate;

            if (!anticipationActivated && !isDeactivate && shouldPlayUfoIntroAnimation)
            {
                anticipationActivated = true;

                // Published from a FuncIntervalAction, so subscribers receive it when the built
                // action runs, not when it is built.
                action.Add(new FuncIntervalAction(() =>
                {
                    eventBusPublisher.Publish("AlienFarmers", @"AnticipationStarted",
                        stoppedReelIndex);
                }));

                return action.Build();
            }

            // Deactivation takes precedence over the per-reel events, so only Finished is
            // published for this reel.
            if (anticipationActivated && isDeactivate)
            {
                anticipationActivated = false;

                action.Add(new FuncIntervalAction(() =>
                {
                    eventBusPublisher.Publish("AlienFarmers", @"AnticipationFinished",
                        stoppedReelIndex);
                }));

                return action.Build();
            }

            if (anticipationActivated && !isDeactivate && animatorState.LowLevelData.IsIconAppeareOnCurrentReel)
            {
                action.Add(new FuncIntervalAction(() =>
                {
                    eventBusPublisher.Publish("AlienFarmers", @"UfoAnticipationWithLightning",
                        stoppedReelIndex);
                }));
            }
            else if (anticipationActivated && !isDeactivate)
            {
                action.Add(new FuncIntervalAction(() =>
                {
                    eventBusPublisher.Publish("AlienFarmers", @"UfoAnticipationWithoutLightning",
                        stoppedReelIndex);
                }));
            }

            // Reel 4 is treated as the last reel, so the state is cleared after its event.
            if (anticipationActivated && stoppedReelIndex == 4)
            {
                anticipationActivated = false;
            }

            return action.Build();
        }

        private static bool IsAnticipation(IReadOnlyList<AnticipationEvent> anticipationEvent)
        {
            // Example: featured icons on reels 0 and 3 give countLines 2, so anticipation holds,
            // while one reel alone does not.
            int countLines = 0;
            for (var i = 0; i < anticipationEvent.Count; i++)
            {
                if (anticipationEvent[i].States[i].FeaturedIconInfos.Length > 0)
                { countLines++; }
            }
            return countLines >= 2;
        }

        private static bool ShouldPlayUfoIntroAnimation(IReadOnlyList<AnticipationEvent> anticipationEvent,
            int reelIndex)
        {
            if (reelIndex == 0 || reelIndex > anticipationEvent.Count)
            //pokud je to prvni reel nebo mimo reely nepust animaci
            { return false; }

            var count = 0;
            // Example: the icon appears on reels 0 and 2. At reelIndex 2 the loop finds one
            // earlier reel and returns true, but at a later reel with the icon the count is 2 and
            // it returns false. The intro therefore fires only on the second icon reel.
            if (anticipationEvent[reelIndex].States[reelIndex].LowLevelData.IsIconAppeare)
            {
                for (var i = reelIndex - 1; i >= 0; i--)
                {
                    if (anticipationEvent[i].States[i].LowLevelData.IsIconAppeare)
                    { count++; }
                }
            }

            return count == 1;

        }
    }
}

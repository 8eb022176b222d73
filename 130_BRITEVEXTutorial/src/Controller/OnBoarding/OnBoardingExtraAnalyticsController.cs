/*
 * Logs two ftue funnel events once the "OnBoarding" tutorial completes: one when a machine
 * finishes initializing and one when a spin starts. OnInitialize subscribes only to the
 * tutorial-completed event. When that event arrives with the onboarding type, the handler drops
 * the completion subscription and subscribes to the machine-initialized and spin-start events.
 * Each of those handlers disposes its own subscription and clears the field before logging.
 * OnDispose releases whichever subscriptions are still held.
 */
using System;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Games.API.Command;

namespace BRITEVEX.Tutorial.Controller.OnBoarding
{
    public class OnBoardingExtraAnalyticsController : ControllerBase
    {
        public readonly IEventBusSubscriber _eventBus;
        private readonly ISlotomaniaAnalytics _analytics;
        private IDisposable _tutorialCompleteSubscription;
        private IDisposable _machineStartSubscription;
        private IDisposable _spinStartSubscription;

        public OnBoardingExtraAnalyticsController( 
            IEventBusSubscriber eventBus,
            ISlotomaniaAnalytics analytics)
        {
            _eventBus = eventBus;
            _analytics = analytics;
        }

        protected override void OnInitialize()
        {
            _tutorialCompleteSubscription = _eventBus
                .Subscribe<string>(
                    "BRITEVEX.Tutorial",
                    "TutorialCompleted",
                    OnTutorialComplete);
        }

        private void OnTutorialComplete(string tutorialType)
        {
            // Completion events for any other tutorial type are ignored, and the completion
            // subscription stays active.
            if (tutorialType == "OnBoarding")
            {
                _tutorialCompleteSubscription.Dispose();
                _tutorialCompleteSubscription = null;

                // These subscriptions are created only here, so machine openings and spins before
                // onboarding ends are never reported.
                _machineStartSubscription = _eventBus
                    .Subscribe<SlotInitializedParams>(
                        "BRITEVEX.Machines:MachinesActivity",
                        "Initialized",
                        OnMachineInitialized);

                _spinStartSubscription = _eventBus
                    .SubscribeSimple(
                        "BRITEVEX.Machines:SlotActivities",
                        "Start",
                        OnSpinStared);
            }
        }

        protected override void OnStart()
        {
            
        }
        
        private void OnSpinStared()
        {
            _spinStartSubscription.Dispose();
            _spinStartSubscription = null;
            
            // The event is logged with LogEventForce and the "ftue" funnel applied, continuing the
            // funnel that OnBoardingTutorialController starts with ONBOARDING_START.
            _analytics.LogEventForce(
                _analytics
                    .CreateEventBuilder(ES.Event("ONBOARDING_SPIN_STARTED"))
                    .ApplyFunnel("ftue")
                    .Build());
        }

        private void OnMachineInitialized(SlotInitializedParams initializedParams)
        {
            _machineStartSubscription.Dispose();
            _machineStartSubscription = null;
            
            _analytics.LogEventForce(
                _analytics
                    .CreateEventBuilder(ES.Event("ONBOARDING_MACHINE_OPENED"))
                    .ApplyFunnel("ftue")
                    .Build());
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            // Null-conditional calls are needed because each field is nulled once its event fires.
            // The machine and spin fields also stay null if onboarding never completed.
            _tutorialCompleteSubscription?.Dispose();
            _spinStartSubscription?.Dispose();
            _machineStartSubscription?.Dispose();
        }
    }
}

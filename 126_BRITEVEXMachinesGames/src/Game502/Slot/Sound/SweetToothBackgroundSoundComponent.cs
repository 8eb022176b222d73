/*
 * Extends the background sound component with two triggers for the background sound orchestrator.
 * OnStart hooks the reel engine's ReelStarting event to send the spin trigger. It also subscribes
 * to the bonus-game bus event ForceStopSound to send the stop trigger. OnStop unhooks the reel
 * event and disposes and clears the bus subscriptions. OnDispose disposes whatever subscriptions
 * remain.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Components.View;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Responses.Processors;

namespace BRITEVEX.Machines.Games.Game502.Slot.Sound
{
    public class SweetToothBackgroundSoundComponent : BackgroundSoundComponent
    {
        /// <summary>
        /// Kept so that OnStop can unhook the same ReelStarting handler that OnStart attached.
        /// </summary>
        private readonly MultiEngineReelEngineComponent _multiEngineReelEngineComponent;
        private IEventBusService _eventBusService;

        private List<IDisposable> _subscribers = new List<IDisposable>();

        public SweetToothBackgroundSoundComponent(MultiEngineReelEngineComponent multiEngineReelEngineComponent, IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider, Game game, IEventBusService eventBusService) : base(multiEngineReelEngineComponent, featureAvailabilityByIdProvider, game, eventBusService)
        {
            _multiEngineReelEngineComponent = multiEngineReelEngineComponent;
            _eventBusService = eventBusService;
        }

        protected override void OnStart()
        {
            base.OnStart();
            _multiEngineReelEngineComponent.ReelStarting += OnReelStarting;
            // The subscription is kept in a list so OnStop and OnDispose can release it; each start
            // adds a fresh one.
            _subscribers.Add(_eventBusService.Subscribe<object>("BRITEVEX.BonusGame", BackgroundSoundConstants.ForceStopSound, OnBonusReceived));
        }

        /// <summary>
        /// Sends the stop trigger with the current response whenever the bonus-game ForceStopSound
        /// event arrives.
        /// </summary>
        private void OnBonusReceived(object obj)
        {
            _backgroundSoundOrchestrator.DoAction(BackgroundSoundConstants.TriggerStopId, CurrentResponse, true);
        }

        protected override void OnStop()
        {
            _multiEngineReelEngineComponent.ReelStarting -= OnReelStarting;
            // Clearing after disposal drops the spent entries, so a later OnDispose or restart
            // does not see them again.
            _subscribers.DisposeAll();
            _subscribers.Clear();
            base.OnStop();
        }

        /// <summary>
        /// Unlike OnStop, this does not unhook ReelStarting or clear the list.
        /// </summary>
        protected override void OnDispose()
        {
            _subscribers.DisposeAll();
            base.OnDispose();
        }

        /// <summary>
        /// Ignores info and reelIndex and sends TriggerSpinId each time the event is raised.
        /// </summary>
        private void OnReelStarting(EngineInfo info, int reelIndex)
        {
            _backgroundSoundOrchestrator.DoAction(BackgroundSoundConstants.TriggerSpinId, CurrentResponse, false);
        }
    }
}

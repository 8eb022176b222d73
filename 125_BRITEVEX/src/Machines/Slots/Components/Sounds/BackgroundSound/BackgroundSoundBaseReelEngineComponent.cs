/*
 * Routes the single reel engine's stop and acceleration events to the background sound
 * orchestrator, for machines that use GameEnvironment.ReelEngine rather than a multi-engine
 * component. It keeps all of BackgroundSoundComponent's setup and only swaps the event sources: a
 * stop sends the Stop trigger and an acceleration sends the Spin trigger.
 */
using EventBus;
using Monosyne;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Core;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;

namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound
{
    public class BackgroundSoundBaseReelEngineComponent : BackgroundSoundComponent
    {
        /// <summary>
        /// Passes null for the multi-engine component. The base class reads that field only in the
        /// two registration methods, and both are overridden below.
        /// </summary>
        public BackgroundSoundBaseReelEngineComponent(
            IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider, Game game, IEventBusService eventBusService) : base(
            null, featureAvailabilityByIdProvider, game, eventBusService)
        {

        }

        protected override void RegisterReelEngine()
        {
            GameEnvironment.ReelEngine.SlotsStoped += OnAllSlotsStopped;
            GameEnvironment.ReelEngine.SlotsAccelerated += OnReelAccelerated;
        }

        protected override void UnregisterReelEngine()
        {
            GameEnvironment.ReelEngine.SlotsStoped -= OnAllSlotsStopped;
            GameEnvironment.ReelEngine.SlotsAccelerated -= OnReelAccelerated;
        }

        private void OnAllSlotsStopped()
        {
            _backgroundSoundOrchestrator.DoAction(BackgroundSoundConstants.TriggerStopId, CurrentResponse, false);
        }

        private void OnReelAccelerated()
        {
            _backgroundSoundOrchestrator.DoAction(BackgroundSoundConstants.TriggerSpinId, CurrentResponse, false);
        }
    }
}

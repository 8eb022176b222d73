/*
 * Adds event-bus triggering to the parallel per-reel anticipation. An
 * EventAnticipationRaisedNotification on the InternalSlot bus channel plays the reel-appear
 * animation for the engine and reel it carries. The subscription is created in OnInitialize and
 * disposed in OnDispose.
 */
using System;
using System.Collections.Generic;
using EventBus;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component
{
    public class EventDrivenAnticipationComponent : ParallelAnticipationComponent
    {
        private const string EventAnticipationRaisedNotification = "EventAnticipationRaisedNotification";
        private const string InternalSlotChannel = "InternalSlot";
        
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private List<IDisposable> _subscriptions;

        public EventDrivenAnticipationComponent(IEventBusSubscriber eventBusSubscriber, AnimationPlayerComponent animationPlayerComponent, ReelEngineComponent reelEngineComponent,
            ArtEngineComponent artMainEngineComponent = null)
            : base(animationPlayerComponent, reelEngineComponent, artMainEngineComponent)
        {
            _eventBusSubscriber = eventBusSubscriber;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Holds the bus subscription handles so that OnDispose can release them.
            _subscriptions = new List<IDisposable>();
            _subscriptions.Add(_eventBusSubscriber.Subscribe<EventDrivenAnticipationDto>(
                InternalSlotChannel, 
                EventAnticipationRaisedNotification, 
                OnReelStopped));
        }

        private void OnReelStopped(EventDrivenAnticipationDto dto)
        {
            // Only this handler uses ReelAppear, and it goes through the parallel component's
            // per-reel channels and skip check.
            PlayReelAnticipationAnimation(dto.Index, dto.Reel, ReelEventTrigger.ReelAppear);
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            
            // The null-conditional calls keep disposal from throwing if OnInitialize never ran.
            _subscriptions?.DisposeAll();
            _subscriptions?.Clear();
        }
    }
}

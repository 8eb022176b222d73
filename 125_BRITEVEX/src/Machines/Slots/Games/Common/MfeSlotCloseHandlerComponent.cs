/*
 * Publishes an MfeSlotCloseRequest on the event bus whenever the player leaves the slot. It reacts
 * to a BackToLobby bus event, a SwitchGame bus event, or an OpenArenaEvent arriving through the
 * component's own event handling. The bus subscriptions are kept and disposed when the component
 * is disposed.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public class MfeSlotCloseHandlerComponent : SlotComponentBase
    {
        private readonly IEventBusService _eventBusService;
        // used to store eventbus subscriptions to unsubscribe on dispose
        private readonly List<IDisposable> _subscriptions;

        public MfeSlotCloseHandlerComponent(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
         
            // Both subscriptions start at initialization, so leave events published before then
            // are not seen.
            _subscriptions.Add(_eventBusService.Subscribe<int>("General", "BackToLobby", OnBackToLobby));
            _subscriptions.Add(_eventBusService.Subscribe<SwitchGameEvent>("BRITEVEX.Shared:Games", "SwitchGame", OnSwitchGameEvent));
        }

        /// <summary>
        /// The int payload is ignored. Only the fact that the event arrived matters.
        /// </summary>
        private void OnBackToLobby(int obj)
        {
            SendNofitication();
        }

        private void OnSwitchGameEvent(SwitchGameEvent data)
        {
            SendNofitication();
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            if (e is OpenArenaEvent)
            {
                // The event still goes on to the base handler, and the return value comes from
                // there.
                SendNofitication();
            }
            
            return base.HandleEvent(e);
        }

        protected override void OnDispose()
        {
            // Disposing the subscriptions stops further close requests from bus events after the
            // component is gone.
            _subscriptions.DisposeAll();
            
            base.OnDispose();
        }

        private void SendNofitication()
        {
            // Each leave event publishes its own request, so several triggers in a row send
            // several requests.
            _eventBusService.PublishSimple("BRITEVEX.MfeSlot", "MfeSlotCloseRequest");
        }
    }
}

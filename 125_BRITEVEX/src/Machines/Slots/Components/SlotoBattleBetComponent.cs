/*
 * Reacts to SlotoBattle reload messages from the messaging service. After initialisation it
 * subscribes to RELOAD_BETS. Every message publishes a ReloadBetsRequest to the ResponseTracker
 * topic on the event bus, and a BATTLE_CREATED payload also sets a flag. The tooltip is dispatched
 * only when that flag and the battle-started flag are both set. Both flags then reset, so the two
 * triggers can arrive in either order.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Messaging;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Events;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Messaging;

namespace BRITEVEX.Machines.Slots.Components
{
    public class SlotoBattleBetComponent : SlotComponentBase
    {
        private const string SlotoBattleReloadBetsMessage = "RELOAD_BETS";
        private const string SlotoBattleCreatedMessage = "BATTLE_CREATED";
        
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly ISlotomaniaMessagingService _slotomaniaMessagingService;

        private IDisposable _messengerSubscriptionTokens;
        private IDisposable _eventSubscriptionToke;
        
        /// <summary>
        /// _isSlotoBattleStarted is written by OnSlotoBattlesStatusChange, which then retries the
        /// tooltip just as the message handler does.
        /// </summary>
        private bool _isSlotoBattleStarted;
        private bool _reloadMessageReceived;

        public SlotoBattleBetComponent(ISlotomaniaMessagingService slotomaniaMessagingService, IEventBusPublisher eventBusPublisher, 
            IEventBusSubscriber eventBusSubscriber)
        {
            _slotomaniaMessagingService = slotomaniaMessagingService;
            _eventBusPublisher = eventBusPublisher;
            _eventBusSubscriber = eventBusSubscriber;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            SubscribeForSlotoBattleUpdatedMessages();
        }
        
        /// <summary>
        /// async void: the token is assigned only when the subscription completes. A dispose that
        /// runs earlier sees a null token, so the subscription that completes afterwards is disposed
        /// here.
        /// </summary>
        private async void SubscribeForSlotoBattleUpdatedMessages()
        {
            _messengerSubscriptionTokens = await _slotomaniaMessagingService.Messenger.Subscribe<string>(SlotoBattleReloadBetsMessage, OnReloadBetsSlotoBattle, null);
            if (!IsControllerAlive) _messengerSubscriptionTokens.DisposeIfNotNull();
        }

        private void OnSlotoBattlesStatusChange(bool isStarted)
        {
            _isSlotoBattleStarted = isStarted;
            TryToShowTooltip();
        }
        
        private Task OnReloadBetsSlotoBattle(Message<string> slotoBattleUpdateInfo)
        {
            if (slotoBattleUpdateInfo.Payload == SlotoBattleCreatedMessage)
            {
                _reloadMessageReceived = true;
                TryToShowTooltip();
            }
            
            // Published for every RELOAD_BETS message, whatever the payload.
            _eventBusPublisher.PublishSimple("BRITEVEX.Machines:ResponseTracker", "ReloadBetsRequest");
            // The handler does its work synchronously and returns an already completed task.
            return Task.FromResult(Unit.Nothing);
        }

        private void TryToShowTooltip()
        {
            if (_isSlotoBattleStarted && _reloadMessageReceived)
            {
                ShowTooltip();
            }
        }

        private void ShowTooltip()
        {
            // The tooltip trigger goes through the slot event dispatcher with an empty argument
            // list.
            GameEnvironment.SlotEventDispatcher.Dispatch(new TooltipTriggerEvent("tooltipShowSlotoBattles", new TooltipDto(Array.Empty<string>())));

            // Resetting both flags means the next tooltip needs a fresh battle start and a fresh
            // creation message.
            _isSlotoBattleStarted = false;
            _reloadMessageReceived = false;
        }

        protected override void OnDispose()
        {
            // DisposeIfNotNull allows for a token that the pending subscription has not assigned
            // yet.
            _messengerSubscriptionTokens.DisposeIfNotNull();
            _eventSubscriptionToke.DisposeIfNotNull();
            base.OnDispose();
        }
    }
}

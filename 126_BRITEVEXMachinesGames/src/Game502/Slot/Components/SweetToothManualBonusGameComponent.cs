/*
 * Turns incoming direct messages into postponed bonus-game launches. OnInitialize starts an
 * asynchronous loop that subscribes one handler for each entry of BonusGameTypes. Each received
 * message is logged and republished on the event bus as a "PostponedStartBonusGame" event carrying
 * the payload's game type. OnDispose releases the kept subscriptions, so BonusGameTypes must be
 * set before initialization to have any effect.
 */
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto;
using BonusGame.Extensions;
using EventBus;
using Messaging;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Messaging;
using BRITEVEX.SkuHandler.API.Model.Data;
using System.Collections.Generic;
using System;
using Core.Utils;
using XLog;

namespace BRITEVEX.Machines.Games.Game502.Slot.Components
{
    public class SweetToothManualBonusGameComponent : SlotComponentBase
    {
        private readonly BRITEVEX.Messaging.IRenvatraMessagingService _messagingService;
        private static readonly Logger Logger = LogManager.Default.GetLogger(typeof(SweetToothManualBonusGameComponent).Name);
        private readonly IEventBusService _eventBusService;

        private List<IDisposable> _subscriptions = new List<IDisposable> { };

        public SweetToothManualBonusGameComponent(BRITEVEX.Messaging.IRenvatraMessagingService messagingService, IEventBusService eventBusService)
        {
            _messagingService = messagingService;
            _eventBusService = eventBusService;
            // Starts empty, so with no configured types the subscription loop subscribes to
            // nothing.
            BonusGameTypes = new string[0];
        }

        public string[] BonusGameTypes { get; set; }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Not awaited: subscribing continues after OnInitialize returns, and failures are
            // caught and logged inside InitSubscriptions instead of reaching the caller.
            InitSubscriptions();
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            base.OnDispose();
        }

        private async Task InitSubscriptions()
        {
            try
            {
                foreach (var bonusType in BonusGameTypes)
                {
                    var subscription = await _messagingService.Messenger.Subscribe<SkuDataMfeBonusGameModel>(bonusType, OnDirectMessageReceived);
                    // The component may be disposed while the await is pending, and OnDispose has
                    // then already cleared the list, so the new subscription is released here and
                    // the remaining types are skipped.
                    if (!IsControllerAlive)
                    {
                        subscription.Dispose();
                        return;
                    }
                    _subscriptions.Add(subscription);
                }
            }
            catch (Exception e)
            {
                Logger.Error("Failed to subscribe to bonus game messages: " + e);
            }
        }

        private Task OnDirectMessageReceived(Message<SkuDataMfeBonusGameModel> message)
        {
            Logger.Info("Socket message received with payload for bonus game " + message.Payload.GameUid + " " + message.Payload.GameType);

            // Only the payload's game type is carried over; the other arguments are fixed and the
            // launch mode is always Postponed.
            _eventBusService.Publish("BRITEVEX.BonusGame", "PostponedStartBonusGame", new BonusGameData(string.Empty, 0, message.Payload.GameType, BonusLaunchModes.Postponed));
            return TaskUtils.CompletedTask;
        }
    }
}

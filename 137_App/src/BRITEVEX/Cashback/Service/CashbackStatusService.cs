/*
 * The constructor starts both subscriptions without waiting for them, so pushes sent before they
 * are in place are not heard. Each finished subscription passes through Keep. Under the same lock
 * as Dispose, Keep either stores it or disposes it at once when Dispose has already run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Cashback.API.Model;
using BRITEVEX.Cashback.Model.Dto;
using BRITEVEX.Messaging;
using Messaging;
using XLog;

namespace BRITEVEX.Cashback.Service
{
    /// <summary>
    /// The cashback server's pushes for the session: "cashback.status.updated" (a cashback's status) raises
    /// StatusChanged, "cashback.bonus.created" (a cashback bonus was made for the player) raises CashbackBonusCreated.
    /// Listens from when it is made until it is disposed.
    /// </summary>
    public class CashbackStatusService : ICashbackStatusService, IDisposable
    {
        public const string StatusUpdatedMessageType = "cashback.status.updated";
        public const string BonusCreatedMessageType = "cashback.bonus.created";

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CashbackStatusService));

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Set once by Dispose; tells Keep that a subscription finishing late must be disposed
        /// instead of stored.
        /// </summary>
        private bool _disposed;

        public CashbackStatusService(ISlotomaniaMessagingService messagingService)
        {
            Subscribe(messagingService.Messenger);
        }

        public event Action<CashbackStatusItemModel> StatusChanged = delegate { };

        public event Action CashbackBonusCreated = delegate { };

        private async void Subscribe(IMessenger messenger)
        {
            try
            {
                // Awaited in turn: if the first subscription throws, the second is never attempted
                // and the error is only logged.
                Keep(await messenger.Subscribe<CashbackStatusItemDto>(StatusUpdatedMessageType, OnStatusUpdated));
                Keep(await messenger.Subscribe<object>(BonusCreatedMessageType, OnBonusCreated));
            }
            catch (Exception e)
            {
                Log.Error($"Cashback pushes not followed: {e.Message}", e);
            }
        }

        private void Keep(IDisposable subscription)
        {
            lock (_subscriptions)
            {
                if (_disposed)
                    subscription.Dispose();
                else
                    _subscriptions.Add(subscription);
            }
        }

        private Task OnStatusUpdated(Message<CashbackStatusItemDto> message)
        {
            // A push without a payload raises nothing.
            if (message.Payload != null)
                StatusChanged(CashbackDataService.ToModel(message.Payload));
            return Task.CompletedTask;
        }

        private Task OnBonusCreated(Message<object> message)
        {
            // The payload is ignored; only the push's arrival matters.
            CashbackBonusCreated();
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            lock (_subscriptions)
            {
                // Set before the loop so that a subscription completing after this point is
                // disposed by Keep.
                _disposed = true;
                foreach (var subscription in _subscriptions)
                    subscription.Dispose();
                _subscriptions.Clear();
            }
        }
    }
}

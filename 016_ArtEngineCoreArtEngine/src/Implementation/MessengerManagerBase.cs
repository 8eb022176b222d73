/*
 * Subscribes to messaging-service message types for a list of features and forwards each payload
 * it receives to BroadcastMessage, along with the message type and feature id. LoadArt awaits one
 * subscription at a time. Dispose bumps a generation counter and disposes every subscription held
 * so far. A LoadArt still running then stops at its next check, and disposes any subscription that
 * completes after Dispose instead of keeping it.
 */
using Messaging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Core.Utils;
using Monosyne.Ext; 
using ArtEngine.Core.ArtEngine.Contract;
using BRITEVEX.Messaging;

namespace ArtEngine.Core.ArtEngine.Implementation
{
    public class MessengerManagerBase : IMessengerManager
    {
        readonly IRenvatraMessagingService _messagingService;
        readonly List<IDisposable> _subscriptions;
        /// <summary>
        /// Incremented by Dispose; LoadArt compares it with the value captured at its start to
        /// detect that it was superseded.
        /// </summary>
        private volatile int _loadGeneration;
        private Action<string, string, Dictionary<string,object>> _broadcastMessage;
        public MessengerManagerBase(IRenvatraMessagingService messagingService)
        {
            _messagingService = messagingService;
            _subscriptions = new List<IDisposable>();
            // Starts as a no-op, so messages that arrive before a handler is assigned are dropped.
            BroadcastMessage = (a, b, c) => { };
        }
        public async void LoadArt(object data, CancellationToken token)
        {
            // Any data other than a list of dictionaries is ignored.
            var loadedFeatures = data as List<Dictionary<string, object>>;
            if (loadedFeatures == null)
            {
                return;
            }
            var generation = _loadGeneration;
            foreach (var featureInfo in loadedFeatures)
            {
                if (token.IsCancellationRequested || generation != _loadGeneration)
                {
                    return;
                }
                // Each entry must hold messageType and featureId; a missing key throws from the
                // dictionary indexer.
                var messageType = featureInfo["messageType"].Str();
                var featureId = featureInfo["featureId"].Str();
                
                var subscription = await CreateSubscribe(featureId, messageType);
                // Checked again after the await, because cancellation or Dispose may have happened
                // while subscribing; the new subscription is then disposed instead of stored.
                if (token.IsCancellationRequested || generation != _loadGeneration)
                {
                    subscription.Dispose();
                    return;
                }
                _subscriptions.Add(subscription);
            }
        }

        public Action<string, string, Dictionary<string, object>> BroadcastMessage
        {
            get { return _broadcastMessage; }
            set { _broadcastMessage = value; }
        }

        Task<IDisposable> CreateSubscribe(string featureId, string messageType)
        {
            return _messagingService.Messenger.Subscribe<Dictionary<string, object>>(
                messageType, m => OnMessage(messageType, featureId, m));
        }

        Task OnMessage(string messageType, string featureId, Message<Dictionary<string, object>> response)
        {
            // The payload is passed on as it came, and a completed task is returned at once.
            BroadcastMessage(messageType, featureId, response.Payload);

            return TaskUtils.CompletedTask;
        }

        public void Dispose()
        {
            _loadGeneration++;
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }
    }
}

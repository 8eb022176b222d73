/*
 * Listens for item messages of one type on the messaging service, drops repeats and invalid
 * payloads, and raises MessageReceived on the game thread. The constructor starts an asynchronous
 * subscription, and Dispose may run before it completes, so the volatile flag lets the late
 * subscription dispose itself. Handled message ids are kept in a list for the object's lifetime.
 */
using Monosyne.Src.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Threading;
using XLog;
using JetBrains.Annotations;
using Messaging;
using BRITEVEX.ClansMascot.PrepareItemReceived.Model;
using BRITEVEX.ClansMascot.PrepareItemReceived.Model.Dto;
using BRITEVEX.Messaging;

namespace BRITEVEX.ClansMascot.PrepareItemReceived.Service
{
    public class MascotItemReceivedMessagingService : IMascotItemReceivedMessagingService, IDisposable
    {
        private const string ReceivedMessageType = "clans.mascot.item";

        private readonly IRenvatraMessagingService _messagingService;
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IMascotItemMessagingModelBuilder _modelBuilder;
        private static readonly Logger Log = LogManager.Default.GetLogger("MascotItemReceivedMessagingService");

        [CanBeNull]
        private IDisposable _popupReceivedSubscription;

        private volatile bool _disposed;

        /// <inheritdoc />
        public event Action<MascotItemMessagingModel> MessageReceived = b => { };

        /// <summary>
        /// Grows with each accepted message id and is never cleared. Ids are added only after the
        /// model builds, so a message rejected by the builder is not recorded and is not skipped if
        /// it arrives again under the same id.
        /// </summary>
        private readonly List<string> _handledMessageIds = new List<string>();

        public MascotItemReceivedMessagingService(IRenvatraMessagingService messagingService, IThreadEnvironment threadEnvironment, IMascotItemMessagingModelBuilder modelBuilder)
        {
            _messagingService = messagingService;
            _modelBuilder = modelBuilder;
            _threadEnvironment = threadEnvironment;
            Subscribe();
        }

        /// <summary>
        /// Declared async void so the constructor can start it without awaiting; the subscription
        /// is stored only once the await completes.
        /// </summary>
        private async void Subscribe()
        {
            IDisposable subscription = await _messagingService.Messenger.Subscribe<MascotItemMessagingDto>(ReceivedMessageType, OnMessageReceived);
            // If Dispose ran while the subscription was pending, the new subscription is released
            // at once instead of being stored.
            if (_disposed)
            {
                subscription?.Dispose();
                return;
            }
            _popupReceivedSubscription = subscription;
        }

        /// <summary>
        /// Does all work synchronously and returns a completed task; the event is either raised
        /// inline or queued for the game thread.
        /// </summary>
        [NotNull]
        private Task OnMessageReceived([NotNull] Message<MascotItemMessagingDto> message)
        {
            string messageId = message.MessageId;
            
            Log.Info($"MessageReceived event, message id={messageId}");
            
            if (IsAlreadyProcessed(messageId))
            {
                Log.Warn($"Message with ID:{messageId} already processed. Skipping.");
                return Task.CompletedTask;
            }

            MascotItemMessagingModel model = _modelBuilder.Build(message.Payload);
            if (model == null)
            {
                Log.Error($"Can not process message id={messageId}. Can not build model.");
                return Task.CompletedTask;
            }
            
            // The id is recorded before the event is raised, so a duplicate arriving while a
            // marshalled call is still pending is already skipped.
            _handledMessageIds.Add(messageId);
            // On the game thread, handlers run before this method returns; otherwise they run
            // later through MarshalAsync.
            if (Guard.GetThreadType() == Guard.ThreadType.GameThread)
            {
                Log.Info($"Sending event MessageReceived(model), message id={messageId}. Already on Game thread, no need to MarshalAsync");
                MessageReceived(model);
            }
            else
            {
                Log.Info($"Sending event MessageReceived(model), message id={messageId}. MarshalAsync to Game thread");
                _threadEnvironment.MarshalAsync(() =>
                {
                    MessageReceived(model);
                });
            }

            return Task.CompletedTask;
        }

        private bool IsAlreadyProcessed(string messageId)
        {
            return _handledMessageIds.Contains(messageId);
        }

        /// <summary>
        /// Sets the flag first so that a subscription still in flight in Subscribe disposes itself;
        /// the stored subscription, if any, is released here.
        /// </summary>
        public void Dispose()
        {
            _disposed = true;
            (_popupReceivedSubscription)?.Dispose();
            _popupReceivedSubscription = null;
        }
    }
}

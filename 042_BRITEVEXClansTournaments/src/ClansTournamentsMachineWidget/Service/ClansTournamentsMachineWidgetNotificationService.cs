/*
 * Listens on the messenger for rank-change messages and relays each payload, on the game thread,
 * to subscribers of MessageReceived. The subscription starts from the constructor and finishes
 * asynchronously. A lock and the _disposed flag decide whether the resulting handle is kept or
 * released, so a Dispose racing a late subscription still leaves no live handle.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Threading;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Dto;
using BRITEVEX.Messaging;
using XLog;
using static Messaging.MessengerExtensions;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Service
{
    public class ClansTournamentsMachineWidgetNotificationService :
        IClansTournamentsMachineWidgetNotificationService, IDisposable
    {
        private readonly ISlotomaniaMessagingService _messagingService;

        private readonly IThreadEnvironment _gameThreadEnvironment;

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check even when nobody
        /// subscribed.
        /// </summary>
        public event Action<ClansTournamentsMachineWidgetMessageDto> MessageReceived = b => { };

        private IDisposable _receivedSubscription;

        /// <summary>
        /// Guards _receivedSubscription and _disposed together between the asynchronous Subscribe
        /// and Dispose.
        /// </summary>
        private readonly object _subscriptionLock = new object();

        private bool _disposed;

        private const string ReceivedMessage = "clans.tournaments.rank.changed";

        private const string TournamentLogger = "ClansTournamentsMachineWidgetNotificationService";

        private static readonly Logger Log = LogManager.Default.GetLogger(TournamentLogger);

        public ClansTournamentsMachineWidgetNotificationService(ISlotomaniaMessagingService messagingService,
            Game game)
        {
            _messagingService = messagingService;
            _gameThreadEnvironment = game.GameThreadEnvironment;
            // The call is not awaited, so the subscription finishes later. Messages sent before
            // then are missed, and a handle that arrives after Dispose is released at once.
            Subscribe();
        }

        private async Task Subscribe()
        {
            try
            {
                var subscription = await _messagingService.Messenger
                    .Subscribe<ClansTournamentsMachineWidgetMessageDto>(ReceivedMessage, OnMessageReceived);
                // If Dispose ran while the subscribe call was pending, the handle is disposed
                // below instead of being stored.
                lock (_subscriptionLock)
                {
                    if (!_disposed)
                    {
                        _receivedSubscription = subscription;
                        return;
                    }
                }
                subscription?.Dispose();
            }
            catch (Exception e)
            {
                // A failure is only logged; the service then receives no messages, and no retry is
                // made.
                Log.Error($"Subscribe failed, message = {ReceivedMessage}, error = {e}");
            }
        }

        private async Task OnMessageReceived(global::Messaging.Message<ClansTournamentsMachineWidgetMessageDto> message)
        {
            Log.Info($"MessageReceived event, message = {message.MessageId}");

            var payload =
                message.Payload;
            // The payload is read first, then execution moves to the game thread, so
            // MessageReceived handlers run there.
            await SwitchContext.To(_gameThreadEnvironment, false);

            Log.Info($"Message received, message = {message.MessageId}");

            MessageReceived(payload);
        }

        public void Dispose()
        {
            // The handle is taken out under the lock and disposed outside it; a second Dispose
            // finds null and does nothing.
            IDisposable subscription;
            lock (_subscriptionLock)
            {
                _disposed = true;
                subscription = _receivedSubscription;
                _receivedSubscription = null;
            }
            subscription?.Dispose();
        }
    }
}

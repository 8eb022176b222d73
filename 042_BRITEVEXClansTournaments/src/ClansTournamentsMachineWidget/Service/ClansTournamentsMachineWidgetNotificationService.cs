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
    /// <summary>
    /// Relays rank-change messages from the messaging service to subscribers on the game thread.
    /// </summary>
    public class ClansTournamentsMachineWidgetNotificationService :
        IClansTournamentsMachineWidgetNotificationService, IDisposable
    {
        private readonly ISlotomaniaMessagingService _messagingService;

        private readonly IThreadEnvironment _gameThreadEnvironment;

        public event Action<ClansTournamentsMachineWidgetMessageDto> MessageReceived = b => { };

        private IDisposable _receivedSubscription;

        private const string ReceivedMessage = "clans.tournaments.rank.changed";

        private const string TournamentLogger = "ClansTournamentsMachineWidgetNotificationService";

        private static readonly Logger Log = LogManager.Default.GetLogger(TournamentLogger);

        public ClansTournamentsMachineWidgetNotificationService(ISlotomaniaMessagingService messagingService,
            Game game)
        {
            _messagingService = messagingService;
            _gameThreadEnvironment = game.GameThreadEnvironment;
            // The call is not awaited, so the subscription finishes later. Messages sent before
            // then are missed, and Dispose does nothing while the handle is still null.
            Subscribe();
        }

        private async Task Subscribe()
        {
            _receivedSubscription = await _messagingService.Messenger
                .Subscribe<ClansTournamentsMachineWidgetMessageDto>(ReceivedMessage, OnMessageReceived);
        }

        private async Task OnMessageReceived(global::Messaging.Message<ClansTournamentsMachineWidgetMessageDto> message)
        {
            Log.Info($"MessageReceived event, message = {message.MessageId}");

            var payload =
                message.Payload;
            // Handlers update scene nodes, so the event is raised only after switching to the game
            // thread.
            await SwitchContext.To(_gameThreadEnvironment, false);

            Log.Info($"Message received, message = {message.MessageId}");

            MessageReceived(payload);
        }

        public void Dispose()
        {
            _receivedSubscription?.Dispose();
        }
    }
}

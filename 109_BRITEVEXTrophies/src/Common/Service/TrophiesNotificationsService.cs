/*
 * Passes "trophies.received" messages from the messaging service to listeners on the game thread.
 * Subscribe registers OnTrophiesReceived for that topic. Each message is wrapped, together with a
 * fresh TaskCompletionSource, into a TrophiesReceivedModel. Control then switches to the game
 * thread environment and TrophiesReceived is raised. The handler's result is whatever a listener
 * later sets on that completion source. Unsubscribe disposes the stored subscription and clears
 * the field.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Threading;
using BRITEVEX.Messaging;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Services.Dto;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Trophies.Common.Service
{
    public class TrophiesNotificationsService : ITrophiesNotificationsService
    {
        private const string TrophiesReceivedMessage = "trophies.received";

        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly IThreadEnvironment _threadEnvironment;

        private IDisposable _trophyReceivedSubscription;

        /// <summary>
        /// Starts with an empty handler, so it can be raised with no listeners and without a null
        /// check.
        /// </summary>
        public event Action<TrophiesReceivedModel> TrophiesReceived = _ => { };

        public TrophiesNotificationsService(ISlotomaniaMessagingService messagingService, Monosyne.Game game)
        {
            _messagingService = messagingService;
            _threadEnvironment = game.GameThreadEnvironment;
        }

        /// <summary>
        /// The subscription field is assigned only after the awaited Subscribe call completes, so
        /// Unsubscribe can dispose it only after that point.
        /// </summary>
        public async void Subscribe()
        {
            _trophyReceivedSubscription = await _messagingService.Messenger.Subscribe<TrophiesReceivedDto>(OnTrophiesReceived, TrophiesReceivedMessage, global::Messaging.MessageReplayMode.Undefined);
        }

        public void Unsubscribe()
        {
            _trophyReceivedSubscription.DisposeIfNotNull();
            _trophyReceivedSubscription = null;
        }

        private async Task<bool> OnTrophiesReceived(global::Messaging.Message<TrophiesReceivedDto> message)
        {
            TaskCompletionSource<bool> handler = new TaskCompletionSource<bool>();
            // The model carries the completion source, which is how a listener reports the outcome
            // back to the messenger.
            TrophiesReceivedModel model = new TrophiesReceivedModel(message.Payload, handler);

            // Listeners of TrophiesReceived are invoked on the game thread environment taken from
            // the game in the constructor.
            await SwitchContext.To(_threadEnvironment, false);
            TrophiesReceived(model);
            // Stays pending until a listener sets a result on the source; if no listener ever
            // does, this task never completes.
            return await handler.Task;
        }
    }
}

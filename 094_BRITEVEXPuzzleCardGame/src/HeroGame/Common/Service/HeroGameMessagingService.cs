/*
 * Subscribes to the "external-games.shinyHero.created" message when constructed and raises
 * GameReceived with each message's payload. The subscribe call is awaited inside an async void
 * method, so the constructor returns before the subscription exists. Dispose and Subscribe share a
 * lock and a disposed flag so the subscription is released whichever of them finishes last.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using Messaging;
using BRITEVEX.Messaging;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Service.Dto;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Service
{
    public class HeroGameMessagingService : IHeroGameMessagingService, IDisposable
    {
        public HeroGameMessagingService(IRenvatraMessagingService messagingService)
        {
            _messagingService = messagingService;
            Subscribe();
        }

        public void Dispose()
        {
            // If disposed before the subscription completes, the token is still null and the later
            // subscription is released as soon as it completes.
            lock (_disposeLock)
            {
                _disposed = true;
                _subscriptionToken?.Dispose();
            }
        }

        private async void Subscribe()
        {
            var receiveGameSub =
                await _messagingService.Messenger.Subscribe<PuzzleGameActivationDto>(ExternalGameShinyReceivedMessageType, OnHeroesGameReceived);

            lock (_disposeLock)
            {
                // The token is stored before the flag is checked, so a later Dispose finds it and
                // an earlier Dispose is honoured here.
                _subscriptionToken = new CompositeDisposable(receiveGameSub);
                if (_disposed)
                    _subscriptionToken.Dispose();
            }
        }

        /// <summary>
        /// Returns an already completed task, so all handling happens synchronously while the
        /// message is delivered.
        /// </summary>
        private Task OnHeroesGameReceived(Message<PuzzleGameActivationDto> arg)
        {
            HandleMiniGameReceived(arg.Payload);
            return TaskUtils.CompletedTask;
        }

        private void HandleMiniGameReceived(PuzzleGameActivationDto dto)
        {
            GameReceived(dto);
        }

        private readonly IRenvatraMessagingService _messagingService;
        private IDisposable _subscriptionToken;
        private readonly object _disposeLock = new object();
        private bool _disposed;

        /// <summary>
        /// Starts with an empty handler so raising the event never meets a null delegate.
        /// </summary>
        public event Action<PuzzleGameActivationDto> GameReceived = _ => { };
        private const string ExternalGameShinyReceivedMessageType = "external-games.shinyHero.created";
    }
}

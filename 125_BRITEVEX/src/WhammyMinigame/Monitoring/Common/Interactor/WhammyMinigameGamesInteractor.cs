/*
 * Base class for interactors that queue minigame ids and show them one by one. EnqueueGame stores
 * an id and raises GameTriggered only when storage was empty. The subscriber then calls ShowGames,
 * which sends a start command for the id at the head, waits for it, and only then removes it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.WhammyMinigame.Api.Context;
using BRITEVEX.WhammyMinigame.Api.EventBus;
using BRITEVEX.WhammyMinigame.Monitoring.Common.Storage;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.WhammyMinigame.Monitoring.Common.Interactor
{
    public abstract class WhammyMinigameGamesInteractor : IWhammyMinigameGamesInteractor
    {
        public event Action GameTriggered = () => { };

        private readonly IWhammyMinigameGamesStorage _storage;
        private readonly GenericCommandProxy _commandProxy;

        protected WhammyMinigameGamesInteractor(
            IWhammyMinigameGamesStorage storage,
            GenericCommandProxy commandProxy
        )
        {
            _storage = storage;
            _commandProxy = commandProxy;
        }

        protected void EnqueueGame(string gameId)
        {
            // Raising only when storage goes from empty to non-empty works because a running
            // ShowGames loop picks up later ids. For example, a arrives and triggers the event,
            // then b arrives while a is shown and is only queued.
            if (_storage.HasGames)
            {
                _storage.EnqueueGame(gameId);
            }
            else
            {
                _storage.EnqueueGame(gameId);
                GameTriggered();
            }
        }

        public async Task ShowGames(IViewContext viewContext, CancellationToken token)
        {
            while (_storage.HasGames)
            {
                if (_storage.TryPeekGame(out var gameId))
                {
                    var context = new WhammyMinigameContext(viewContext, gameId);
                    await _commandProxy.Execute(
                        WhammyMinigameEventBusTopics.WhammyMinigame,
                        WhammyMinigameEventBusEvents.StartWhammyMinigame,
                        context
                    );
                    _storage.DequeueGame();
                    // The token is checked only between games, so a game already started runs to
                    // completion.
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }
                }
            }
        }
    }
}

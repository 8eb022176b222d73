/*
 * Holds pending game ids in a thread-safe FIFO queue. EnqueueGame drops an id that is already
 * present, so a repeated notification for a queued id is ignored, and DequeueGame on an empty
 * queue does nothing.
 */
using System.Collections.Concurrent;
using System.Linq;

namespace BRITEVEX.WhammyMinigame.Monitoring.Common.Storage
{
    public class WhammyMinigameGamesStorage : IWhammyMinigameGamesStorage
    {
        public bool HasGames => !_gameQueue.IsEmpty;

        private readonly ConcurrentQueue<string> _gameQueue = new ConcurrentQueue<string>();

        public void DequeueGame()
        {
            _gameQueue.TryDequeue(out _);
        }

        public void EnqueueGame(string gameId)
        {
            if (_gameQueue.Contains(gameId)) return;
            
            _gameQueue.Enqueue(gameId);
        }

        public bool TryPeekGame(out string gameId)
        {
            return _gameQueue.TryPeek(out gameId);
        }
    }
}

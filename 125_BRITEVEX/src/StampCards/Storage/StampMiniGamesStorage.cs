/*
 * Queues mini-games waiting to be shown and raises OnMiniGameReady after every enqueue. Preview
 * games are queued each time they arrive. Final games are queued only once per id, tracked in a
 * list of handled ids. AddFailedGameId releases an id so the same final game can be accepted
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.StampCards.Model;
using XLog;

namespace BRITEVEX.StampCards.Storage
{
    public class StampMiniGamesStorage : IStampMiniGamesStorage
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StampMiniGamesStorage));

        private readonly Queue<StampRewardModel> _stampMiniGames = new Queue<StampRewardModel>();
        private readonly List<string> _handledGameIds = new List<string>();

        /// <summary>
        /// The empty handler lets the event be raised without a null check.
        /// </summary>
        public event Action OnMiniGameReady = () => { };

        public bool HasGame => _stampMiniGames.Any();

        public void AddGame(StampRewardModel miniGame)
        {
            // Previews skip the handled-id check and are not recorded, so duplicates of them are
            // queued.
            if (miniGame.IsNotPlayableGame)
            {
                _stampMiniGames.Enqueue(miniGame);
                Log.Info($"StampMiniGame preview added to queue. gameId:{miniGame.MinigameId}");

                OnMiniGameReady();

                return;
            }

            if (_handledGameIds.Contains(miniGame.MinigameId))
            {
                Log.Warn($"StampMiniGame already handled. gameId:{miniGame.MinigameId}");

                return;
            }

            _stampMiniGames.Enqueue(miniGame);
            _handledGameIds.Add(miniGame.MinigameId);

            Log.Info($"StampMiniGame final added to queue. gameId:{miniGame.MinigameId}");

            OnMiniGameReady();
        }

        public StampRewardModel GetGame()
        {
            // Dequeue throws InvalidOperationException on an empty queue, so check HasGame first.
            var stampRewardModel = _stampMiniGames.Dequeue();

            Log.Info($"StampMiniGame getting from queue. gameId:{stampRewardModel.MinigameId}");

            return stampRewardModel;
        }

        public void AddFailedGameId(string miniGameId)
        {
            // IndexOf finds only the first match; the Contains check keeps each accepted final id
            // in the list once.
            int ind = _handledGameIds.IndexOf(miniGameId);

            if (ind >= 0)
            {
                Log.Info($"AddFailedGameId. gameId:{miniGameId}");

                // The entry is overwritten rather than removed, so Contains no longer matches this
                // id and a retry of the game is accepted.
                _handledGameIds[ind] = string.Empty;
            }
        }
    }
}

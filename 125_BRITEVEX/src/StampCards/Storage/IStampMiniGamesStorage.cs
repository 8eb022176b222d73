/*
 * Storage contract for mini-games: add a reward model, check HasGame, get one, record failed ids,
 * and hear OnMiniGameReady.
 */
using System;
using BRITEVEX.StampCards.Model;

namespace BRITEVEX.StampCards.Storage
{
    public interface IStampMiniGamesStorage
    {
        event Action OnMiniGameReady;

        bool HasGame
        {
            get;
        }
        void AddGame(StampRewardModel miniGame);
        StampRewardModel GetGame();
        void AddFailedGameId(string miniGameId);
    }
}

/*
 * Asynchronous access to communal jackpots: fetch jackpot info by type, fetch or play a mini-game
 * wheel by game id, and subscribe to events for mini-game availability and prize-pool updates.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.CommunalJackpot.API.Model;


namespace BRITEVEX.CommunalJackpot.API.Service
{
    public interface ICommunalJackpotService
    {
        event Action<string> MiniGameAvailableAction;
        event Action<CommunalJackpotInfoModel> PrizePoolsUpdatedAction;


        Task<CommunalJackpotInfoModel> GetJackpotInfo(string jackpotType);
        Task<CommunalJackpotMiniGameInfoModel> GetMiniGameInfo(string gameId);
        Task<CommunalJackpotMiniGameResultModel> PlayMiniGame(string gameId);
    }
}

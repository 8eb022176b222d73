/*
 * Declares the asynchronous communal jackpot service calls: jackpot info by type, mini-game info
 * by game ID, and playing a mini-game.
 */
using System.Threading.Tasks;
using BRITEVEX.CommunalJackpot.Dto;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.CommunalJackpot.API
{
    public interface ICommunalJackpotApi
    {
        Task<CommunalJackpotInfoDto> GetJackpotInfo(string jackpotType);
        
        Task<CommunalJackpotMiniGameInfoDto> GetMiniGameInfo(string gameId);
        
        Task<CommunalJackpotMiniGameResultDto> PlayMiniGame(string gameId);
    }
}

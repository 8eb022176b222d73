/*
 * Mini-game service contract: fetch a preview by game id and type, play or stop a game by id, and
 * fetch bonus game descriptions, with retry defaulting to false.
 */
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto;
using BRITEVEX.StampCards.Model;

namespace BRITEVEX.StampCards.Services
{
    public interface IStampCardsMiniGameService
    {
        Task<StampMiniGameModel> GetGamePreview(string gameId, StampMiniGameType gameType);
        Task<StampMiniGamePlayModel> PlayGame(string gameId);
        Task<StampMiniGamePlayModel> StopGame(string gameId);
        Task<BonusGameApiDescriptionDto> GetBonusGameInfos(string gameType, bool retry = false);
    }
}

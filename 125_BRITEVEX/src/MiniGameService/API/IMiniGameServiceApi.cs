/*
 * Asynchronous mini-game service calls, keyed by game type. They fetch infos, preview a game by
 * id, and play a game either randomly or with a picked item id. Both play calls return the same
 * play DTO type.
 */
using System.Threading.Tasks;
using BRITEVEX.MiniGameService.API.Model.Dto;

namespace BRITEVEX.MiniGameService.API
{
    public interface IMiniGameServiceApi
    {
        Task<MiniGameServiceApiDescriptionDto> GetMiniGameInfos(string gameType);

        Task<MiniGameServiceApiPreviewDto> GetGamePreview(string gameType, string gameId);

        Task<MiniGameServiceApiPlayDto> PlayRandomGame(string gameType, string gameId);

        Task<MiniGameServiceApiPlayDto> PlayManualGame(string gameType, string gameId, int pickedItemId);
    }
}

/*
 * Pick game calls keyed by a long game id and a PickGameType: read the board info, or pick the
 * item at a position.
 */
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.Model.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.PickGame.API
{
    public interface IPickGameApi
    {
        Task<PickGameBoardInfoDto> GetPickGameInfo(long pickGameId, PickGameType type);

        Task<PickGamePickItemDto> PickItem(long pickGameId, int itemPosition, PickGameType type);
    }
}

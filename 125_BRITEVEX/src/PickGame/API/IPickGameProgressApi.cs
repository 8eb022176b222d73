/*
 * Fetches all pick game progress info for one PickGameType asynchronously.
 */
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.Model.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.PickGame.API
{
    public interface IPickGameProgressApi
    {
        Task<PickGameAllProgressesInfoDto> GetPickGameProgressesInfo(PickGameType type);
    }
}

/*
 * Fetches the open bonus games of a type; useCached allows a kept list to be returned.
 */
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto;

namespace BonusGame.Api.Service.V1
{
    public interface IBonusGameServiceInfoApi
    {
        Task<BonusGameApiDescriptionDto> GetBonusGameInfos(string type, bool useCached);
    }
}

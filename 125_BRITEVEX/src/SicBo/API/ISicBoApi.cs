/*
 * Remote SicBo calls returning DTO tasks for state, full config, play, bonus and list; gameType
 * defaults to null, so callers may omit it.
 */
using BRITEVEX.SicBo.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.SicBo.API
{
    public interface ISicBoApi
    {
        Task<SicBoDto> GetSicBoState(string resourceId);
        Task<SicBoFullConfigDto> GetSicBofFullConfig(string gameType = null);
        Task<SicBoResultDto> PlaySicBo(string guid, string[] data);
        Task<SicBoBonusInfoDto> GetSicBoBonus(string gameGuid);
        Task<string[]> GetSicBoList(string featureId);
    }
}

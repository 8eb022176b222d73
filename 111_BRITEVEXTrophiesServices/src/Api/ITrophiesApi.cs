/*
 * Declares the three asynchronous trophies queries, each resolving to a deserialized state,
 * machine info or machine list.
 */
using System.Threading.Tasks;
using BRITEVEX.Trophies.Services.Dto;

namespace BRITEVEX.Trophies.Services.Api
{
    public interface ITrophiesApi
    {
        Task<TrophiesStateDto> GetTrophiesState(int machineId);
        Task<TrophiesMachineInfoDto> GetMachineInfo(int machineId);
        Task<TrophiesMachinesDto> GetMachines();
    }
}

/*
 * Contract for asynchronously fetching a machine's trophy state and its machine info, both keyed
 * by machine id.
 */
using System.Threading.Tasks;
using BRITEVEX.Trophies.Common.Model;

namespace BRITEVEX.Trophies.Common.Service
{
    public interface ITrophiesService
    {
        Task<TrophiesStateModel> GetTrophiesState(int machineId);

        Task<TrophiesMachineInfoModel> GetMachineInfo(int machineId);
    }
}

using System.Threading.Tasks;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.Api
{
    /// <summary>The machines service: the machines of one type, or of several types at once.</summary>
    public interface IMachinesApi
    {
        Task<MachineDto[]> GetMachines(string machinesType, UpdateMachinesParams parameters);

        Task<MachinesByTypesDto> GetMachinesByTypes(string[] types, UpdateMachinesParams parameters);
    }
}

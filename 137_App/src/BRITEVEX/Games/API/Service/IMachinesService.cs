/*
 * Declares the machine-list fetches: one type stored straight into a repository, one type returned
 * as models, or several types at once keyed by type name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.Service
{
    /// <summary>Fetches machine lists and puts them in a games repository.</summary>
    public interface IMachinesService
    {
        Task UpdateMachines(string machineType, IGamesRepository gamesRepository, UpdateMachinesParams parameters = null);

        Task<MachineModel[]> GetMachines(string type, UpdateMachinesParams parameters);

        Task<Dictionary<string, MachineModel[]>> GetMachinesByTypes(string[] types, UpdateMachinesParams parameters);
    }
}

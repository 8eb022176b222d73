using System.Threading.Tasks;
using BRITEVEX.Chips.Api.Model;

namespace BRITEVEX.Chips.Api.Service
{
    /// <summary>
    /// The player's server-side counters (chips), read by their names, for one machine or (machine 0) for the player.
    /// </summary>
    public interface IChipsService
    {
        Task<ChipsRawDataDto> GetRawDataByNativeName(string[] keys, int machineId = 0, bool makeRetry = false);
    }
}

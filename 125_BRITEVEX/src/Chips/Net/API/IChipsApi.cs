/*
 * Declares async chips calls for game state and keyed data; the native-name and typed variants
 * take machineId, default 0, and makeRetry, default false.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Chips.Net.Dto;

namespace BRITEVEX.Chips.Net.API
{
    public interface IChipsApi
    {
        Task<ChipsDto> GetState(string gameId);

        Task<Dictionary<string, object>> GetRawData(string[] keys);

        Task<Dictionary<string, object>> GetRawDataByNativeName(string[] keys, int machineId = default,
            bool makeRetry = false);

        Task<TData> GetData<TData>(string[] keys, int machineId = default, bool makeRetry = false) where TData : class;
    }
}

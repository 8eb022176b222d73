using System;
using System.Threading.Tasks;
using BRITEVEX.Chips.Api.Model;

namespace BRITEVEX.Chips.Api.Service
{
    /// <summary>
    /// The player's server-side counters (chips), read by their names, for one machine or (machine 0) for the player,
    /// and followed as the server pushes them.
    /// </summary>
    public interface IChipsService
    {
        /// <summary>The counters by their names (state/values); Data is null when the read failed.</summary>
        Task<ChipsRawDataDto> GetRawData(string[] keys);
        /// <summary>The machine's chips state (an empty state when the read failed).</summary>
        Task<ChipsDtoModel> GetState(string id);

        Task<ChipsRawDataDto> GetRawDataByNativeName(string[] keys, int machineId = 0, bool makeRetry = false);

        /// <summary>The counters read as TData; null when the read failed.</summary>
        Task<TData> GetData<TData>(string[] keys, int machineId = 0, bool makeRetry = false) where TData : class;

        /// <summary>Hands each pushed message of this type to the handler as raw counters, until the subscription is disposed.</summary>
        Task<IDisposable> SubscribeForRawData(string messageType, Func<ChipsRawDataDto, Task> asyncHandler);

        /// <summary>Hands each pushed message of this type to the handler as TData, until the subscription is disposed.</summary>
        Task<IDisposable> Subscribe<TData>(string messageType, Func<TData, Task> asyncHandler) where TData : class;

        /// <summary>Whether pushed chips are not yet taken into the state (GetState must have run).</summary>
        bool HasNewData();

        /// <summary>The state with the pushed chips.</summary>
        ChipsDtoModel GetNewChips();

        /// <summary>Takes the pushed chips, and their bonus chips, into the state.</summary>
        void SyncData();

        void ClearChips();

        void SetAverageBet(double averageBet);
    }
}

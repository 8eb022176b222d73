/*
 * Fetches the machine playlists from the API and builds a MachinePlaylistsModel from them.
 * RequestMachinePlaylists wraps the fetch in an execution strategy and passes
 * MachinePlaylistsModel.Empty as the strategy's fallback value.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.MachinePlaylists.API;
using BRITEVEX.MachinePlaylists.API.Model;
using BRITEVEX.MachinePlaylists.Model;
using BRITEVEX.MachinePlaylists.Model.Builder;
using SF.Common.Utils;
using BRITEVEX.MachinePlaylists.Model.Dto;

namespace BRITEVEX.MachinePlaylists.Service
{
    public class MachinePlaylistsService : IMachinePlaylistsService
    {
        private readonly IMachinePlaylistsApi _machinePlaylistsApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IMachinePlaylistsModelBuilder _machinePlaylistsModelBuilder;

        public MachinePlaylistsService(IMachinePlaylistsApi machinePlaylistsApi, IExecutionStrategies executionStrategies,
            IMachinePlaylistsModelBuilder machinePlaylistsModelBuilder)
        {
            _machinePlaylistsApi = machinePlaylistsApi;
            _executionStrategies = executionStrategies;
            _machinePlaylistsModelBuilder = machinePlaylistsModelBuilder;
        }

        /// <summary>
        /// The token is handed to GetMachinePlaylists, where a cancellation observed after the API
        /// call yields MachinePlaylistsModel.Empty instead of a built model.
        /// </summary>
        public async Task<MachinePlaylistsModel> RequestMachinePlaylists(CancellationToken stopToken = new CancellationToken())
        {
            return await Exec.AsyncBlock(() => GetMachinePlaylists(stopToken))
                             .With(func => _executionStrategies.ReturnOnRecoverableException(func, MachinePlaylistsModel.Empty))
                             .Build();
        }

        private async Task<MachinePlaylistsModel> GetMachinePlaylists(CancellationToken stopToken)
        {
            // The API call starts here; Task.Run is then awaited on that task, with the token
            // passed to Task.Run.
            var machinePlaylistsTask = _machinePlaylistsApi.GetMachinePlaylists();
            await Task.Run(() => machinePlaylistsTask, stopToken).ConfigureAwait(false);

            if (stopToken.IsCancellationRequested)
                return MachinePlaylistsModel.Empty;

            // Result does not block here because the task was awaited just above.
            var machinePlaylists = machinePlaylistsTask.Result;
            return _machinePlaylistsModelBuilder.BuildMachinePlaylistsModel(machinePlaylists);
        }
    }
}
